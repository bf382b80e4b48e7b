/*
 * Request and response pair for listing suppliers by filter: the request carries a
 * SuppliersFilter, and its IReturn marker tells ServiceStack clients to expect a
 * GetSuppliersResponse.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Supplier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Supplier
{
    /// <summary>
    /// Request for the list of suppliers that match a filter.
    /// </summary>
    [Serializable]
    public class GetSuppliersRequest : IReturn<GetSuppliersResponse>
    {
        public GetSuppliersRequest(SuppliersFilter filter)
        {
            Filter = filter;
        }
        public SuppliersFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Supplier.Response
{
    [Serializable]
    public class GetSuppliersResponse : ResponseModel
    {
        /// <summary>
        /// ResponseModel gets true only for a non-null array, so an empty array still counts as a
        /// result while null does not.
        /// </summary>
        public GetSuppliersResponse(SupplierModel[] supplierModels)
            : base(supplierModels != null)
        {
            SupplierModels = supplierModels;
        }

        public GetSuppliersResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SupplierModel[] SupplierModels { get; set; }
    }
}
