/*
 * Fetches one gift card by its numeric ID, and the response holds the found model or, on the error
 * path, an exception and a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.GiftCard
{
    /// <summary>
    /// Request for a single gift card, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetGiftCardRequest : IReturn<GetGiftCardResponse>
    {
        public GetGiftCardRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }


    [Serializable]
    public class GetGiftCardResponse : ResponseModel
    {
        /// <summary>
        /// Null hands false to the base and leaves GiftCardsModel null, so callers should check
        /// before using the card.
        /// </summary>
        public GetGiftCardResponse(GiftCardsModel giftCardsModel)
            : base(giftCardsModel != null)
        {
            GiftCardsModel = giftCardsModel;
        }

        public GetGiftCardResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public GiftCardsModel GiftCardsModel { get; set; }
    }
}
