/*
 * Sends a CashCategoryFilter and returns the matching CashCategoryModel array, with success read
 * from whether the array is non-null; IReturn ties the pair together for ServiceStack clients.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashCategories.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashCategories
{
    /// <summary>
    /// Request for the list of cash categories that match a filter.
    /// </summary>
    [Serializable]
    public class GetCashCategoriesRequest : IReturn<GetCashCategoriesResponse>
    {
        public GetCashCategoriesRequest(CashCategoryFilter filter)
        {
            Filter = filter;
        }
        public CashCategoryFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.CashCategories.Response
{
    [Serializable]
    public class GetCashCategoriesResponse : ResponseModel
    {
        /// <summary>
        /// An empty array passes true, so finding no matches is still a success; only null passes
        /// false.
        /// </summary>
        public GetCashCategoriesResponse(CashCategoryModel[] cashCategoryModels)
            : base(cashCategoryModels != null)
        {
            CashCategoryModels = cashCategoryModels;
        }

        /// <summary>
        /// Leaves the array null.
        /// </summary>
        public GetCashCategoriesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public CashCategoryModel[] CashCategoryModels { get; set; }
    }
}
