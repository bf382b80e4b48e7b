/*
 * Carries one supplier reference for an item to be added, and returns the stored reference or an
 * exception. The response offers an error constructor that takes an exception without a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request that carries one supplier reference of an item to be added.
    /// </summary>
    [Serializable]
    public class AddItemReferenceRequest : IReturn<AddItemReferenceResponse>
    {
        public AddItemReferenceRequest(SupplierReferenceModel supplierReferenceModel)
        {
            SupplierReferenceModel = supplierReferenceModel;
        }
        public SupplierReferenceModel SupplierReferenceModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class AddItemReferenceResponse : ResponseModel
    {
        /// <summary>
        /// Hands true to the base only when a reference came back, and stores the reference as
        /// passed.
        /// </summary>
        public AddItemReferenceResponse(SupplierReferenceModel supplierReferenceModel)
            : base(supplierReferenceModel != null)
        {
            SupplierReferenceModel = supplierReferenceModel;
        }

        public AddItemReferenceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Error path for callers that have no code to give; only the exception goes to the base.
        /// </summary>
        public AddItemReferenceResponse(Exception ex)
            : base(ex)
        { }

        public SupplierReferenceModel SupplierReferenceModel { get; set; }
    }
}
