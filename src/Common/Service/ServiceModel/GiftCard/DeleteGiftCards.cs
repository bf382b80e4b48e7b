/*
 * Sends whole gift card models for deletion in one call and gets back only an outcome flag, or an
 * exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.GiftCard
{
    /// <summary>
    /// Request that carries the gift cards to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteGiftCardsRequest : IReturn<DeleteGiftCardsResponse>
    {
        public DeleteGiftCardsRequest(GiftCardsModel[] giftCardsModels)
        {
            GiftCardsModels = giftCardsModels;
        }
        public GiftCardsModel[] GiftCardsModels { get; set; }
    }


    [Serializable]
    public class DeleteGiftCardsResponse : ResponseModel
    {
        /// <summary>
        /// The flag goes straight to the base, and no deleted cards are echoed back in the
        /// response.
        /// </summary>
        public DeleteGiftCardsResponse(bool res)
            : base(res)
        {
        }

        public DeleteGiftCardsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
