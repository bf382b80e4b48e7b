/*
 * Counts the item references that match an ItemsReferenceFilter. The reply turns a nullable count
 * into an int plus the flag it gives to ResponseModel.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request for the number of item references that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemsReferencesCountRequest : IReturn<GetItemsReferencesCountResponse>
    {
        public GetItemsReferencesCountRequest(ItemsReferenceFilter filter)
        {
            Filter = filter;
        }
        public ItemsReferenceFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemsReferencesCountResponse : ResponseModel
    {
        /// <summary>
        /// Null and 0 both give Count 0. Only the flag passed to the base tells them apart: false
        /// for null, true for 0.
        /// </summary>
        public GetItemsReferencesCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetItemsReferencesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
