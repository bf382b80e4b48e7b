/*
 * Counts the items that match an ItemsFilter. The reply turns a nullable count into an int plus
 * the flag it gives to ResponseModel.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request for the number of items that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemsCountRequest : IReturn<GetItemsCountResponse>
    {
        public GetItemsCountRequest(ItemsFilter filter)
        {
            Filter = filter;
        }
        public ItemsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemsCountResponse : ResponseModel
    {
        /// <summary>
        /// Null gives Count 0 and passes false, while 0 gives Count 0 and passes true, so the two
        /// differ only in that flag.
        /// </summary>
        public GetItemsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetItemsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
