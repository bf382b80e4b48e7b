/*
 * Asks how many gift cards match a filter, and the number comes back as a plain int in the
 * response.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.GiftCard
{
    /// <summary>
    /// Request for the number of gift cards that match a filter.
    /// </summary>
    [Serializable]
    public class GetGiftCardsCountRequest : IReturn<GetGiftCardsCountResponse>
    {
        public GetGiftCardsCountRequest(GiftCardsFilter filter)
        {
            Filter = filter;
        }
        public GiftCardsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetGiftCardsCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count hands false and leaves Count at 0, while a count of 0 hands true with Count
        /// 0, so only the base flag tells them apart.
        /// </summary>
        public GetGiftCardsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetGiftCardsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
