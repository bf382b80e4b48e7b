/*
 * Sends whole supplier models, not just their IDs, for deletion together, and returns only the
 * outcome as a bool or an exception and error code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Supplier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Supplier
{
    /// <summary>
    /// Request that carries the suppliers to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteSuppliersRequest : IReturn<DeleteSuppliersResponse>
    {
        public DeleteSuppliersRequest(SupplierModel[] supplierModels)
        {
            // The array is stored as given, with no check for null, empty or duplicate entries.
            SupplierModels = supplierModels;
        }
        public SupplierModel[] SupplierModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Supplier.Response
{
    [Serializable]
    public class DeleteSuppliersResponse : ResponseModel
    {
        /// <summary>
        /// The bool goes straight to the base; the response has no payload.
        /// </summary>
        public DeleteSuppliersResponse(bool res)
            : base(res)
        {
        }

        public DeleteSuppliersResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
