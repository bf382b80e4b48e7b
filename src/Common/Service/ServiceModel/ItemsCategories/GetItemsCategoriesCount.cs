/*
 * Counts the item categories that match an ItemsCategoriesFilter. The reply turns a nullable count
 * into an int plus the flag it gives to ResponseModel.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemsCategories.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemsCategories.Request
{
    /// <summary>
    /// Request for the number of item categories that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemsCategoriesCountRequest : IReturn<GetItemsCategoriesCountResponse>
    {
        public GetItemsCategoriesCountRequest(ItemsCategoriesFilter filter)
        {
            Filter = filter;
        }
        public ItemsCategoriesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemsCategories.Response
{
    [Serializable]
    public class GetItemsCategoriesCountResponse : ResponseModel
    {
        /// <summary>
        /// Null gives Count 0 and passes false, while 5 gives Count 5 and passes true, so a zero
        /// count is told from no count only by that flag.
        /// </summary>
        public GetItemsCategoriesCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetItemsCategoriesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
