/*
 * Carries one gift card to the service to be saved and brings the stored card back, with IReturn
 * tying the request to AddOrUpdateGiftCardResponse so a typed ServiceStack client gets that type.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.GiftCard
{
    /// <summary>
    /// Request that carries one gift card to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateGiftCardRequest : IReturn<AddOrUpdateGiftCardResponse>
    {
        public AddOrUpdateGiftCardRequest(GiftCardsModel giftCardsModel, bool fromCashRegister)
        {
            GiftCardsModel = giftCardsModel;
            FromCashRegister = fromCashRegister;
        }
        public GiftCardsModel GiftCardsModel { get; set; }
        /// <summary>
        /// Sent with the card exactly as given; nothing here reads or checks it.
        /// </summary>
        public bool FromCashRegister { get; set; }
    }


    [Serializable]
    public class AddOrUpdateGiftCardResponse : ResponseModel
    {
        /// <summary>
        /// A null model hands false to the base and a non-null one true, and the model is kept
        /// either way.
        /// </summary>
        public AddOrUpdateGiftCardResponse(GiftCardsModel giftCardsModel)
            : base(giftCardsModel != null)
        {
            GiftCardsModel = giftCardsModel;
        }

        public AddOrUpdateGiftCardResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public GiftCardsModel GiftCardsModel { get; set; }
    }
}
