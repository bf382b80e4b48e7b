/*
 * Carries one sell promo model to the service to be created or saved, and returns the resulting
 * model, or an exception with or without an error code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.SellPromo.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.SellPromo.Request
{
    /// <summary>
    /// Request that carries one sell promotion to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateSellPromoRequest : IReturn<AddOrUpdateSellPromoResponse>
    {
        public AddOrUpdateSellPromoRequest(SellPromoModel model)
        {
            SellPromoModel = model;
        }
        public SellPromoModel SellPromoModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.SellPromo.Response
{
    [Serializable]
    public class AddOrUpdateSellPromoResponse : ResponseModel
    {
        /// <summary>
        /// A null result model sends false to the base and leaves SellPromoModel null.
        /// </summary>
        public AddOrUpdateSellPromoResponse(SellPromoModel model)
            : base(model != null)
        {
            SellPromoModel = model;
        }

        /// <summary>
        /// This overload passes only the exception to the base, with no error code.
        /// </summary>
        public AddOrUpdateSellPromoResponse(Exception ex)
            : base(ex)
        { }

        public AddOrUpdateSellPromoResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SellPromoModel SellPromoModel { get; set; }
    }
}
