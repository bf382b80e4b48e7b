/*
 * Fetches the gift cards that match a filter, and the array comes back in GetGiftCardsResponse.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.GiftCard
{
    /// <summary>
    /// Request for the list of gift cards that match a filter.
    /// </summary>
    [Serializable]
    public class GetGiftCardsRequest : IReturn<GetGiftCardsResponse>
    {
        public GetGiftCardsRequest(GiftCardsFilter filter)
        {
            Filter = filter;
        }
        public GiftCardsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetGiftCardsResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array hands false to the base, so an empty array still hands true, and the
        /// two outcomes stay distinct.
        /// </summary>
        public GetGiftCardsResponse(GiftCardsModel[] giftCardsModels)
            : base(giftCardsModels != null)
        {
            GiftCardsModels = giftCardsModels;
        }

        public GetGiftCardsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public GiftCardsModel[] GiftCardsModels { get; set; }
    }
}
