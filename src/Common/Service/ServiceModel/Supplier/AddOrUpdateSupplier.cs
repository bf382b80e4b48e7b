/*
 * Carries one supplier model to the service to be created or saved, and returns the resulting
 * model, or an exception and error code; the request sits in the Supplier namespace while the
 * response sits in Supplier.Response.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Supplier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Supplier
{
    /// <summary>
    /// Request that carries one supplier to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateSupplierRequest : IReturn<AddOrUpdateSupplierResponse>
    {
        public AddOrUpdateSupplierRequest(SupplierModel supplierModel)
        {
            SupplierModel = supplierModel;
        }
        public SupplierModel SupplierModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Supplier.Response
{
    [Serializable]
    public class AddOrUpdateSupplierResponse : ResponseModel
    {
        /// <summary>
        /// A null result model sends false to the base and leaves SupplierModel null.
        /// </summary>
        public AddOrUpdateSupplierResponse(SupplierModel supplierModel)
            : base(supplierModel != null)
        {
            SupplierModel = supplierModel;
        }

        /// <summary>
        /// On the error path SupplierModel stays null.
        /// </summary>
        public AddOrUpdateSupplierResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SupplierModel SupplierModel { get; set; }
    }
}
