/*
 * Counts the CashCategoryModel entries that match a CashCategoryFilter, the same filter type that
 * GetCashCategoriesRequest uses.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashCategories.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashCategories
{
    /// <summary>
    /// Request for the number of cash categories that match a filter.
    /// </summary>
    [Serializable]
    public class GetCashCategoriesCountRequest : IReturn<GetCashCategoriesCountResponse>
    {
        public GetCashCategoriesCountRequest(CashCategoryFilter filter)
        {
            Filter = filter;
        }
        public CashCategoryFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.CashCategories.Response
{
    [Serializable]
    public class GetCashCategoriesCountResponse : ResponseModel
    {
        /// <summary>
        /// For example, null passes false to ResponseModel and stores 0, while 9 passes true and
        /// stores 9, so a Count of 0 needs the flag to tell an empty result from a failed count.
        /// </summary>
        public GetCashCategoriesCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetCashCategoriesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
