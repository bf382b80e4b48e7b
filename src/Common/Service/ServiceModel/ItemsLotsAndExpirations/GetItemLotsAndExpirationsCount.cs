/*
 * Counts the lots and expiry dates that match a filter. The reply turns a nullable count into an
 * int plus the flag it gives to ResponseModel.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemsLotsAndExpirations
{
    /// <summary>
    /// Request for the number of item lots and expiry dates that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemLotsAndExpirationsCountRequest : IReturn<GetItemLotsAndExpirationsCountResponse>
    {
        public GetItemLotsAndExpirationsCountRequest(ItemLotsAndExpirationsFilter filter)
        {
            Filter = filter;
        }
        public ItemLotsAndExpirationsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetItemLotsAndExpirationsCountResponse : ResponseModel
    {
        /// <summary>
        /// Null gives Count 0 and passes false, so zero rows and no count differ only in that flag.
        /// </summary>
        public GetItemLotsAndExpirationsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetItemLotsAndExpirationsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
