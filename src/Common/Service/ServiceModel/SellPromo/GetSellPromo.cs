/*
 * Sends a sell promo filter to the service and returns the matching promos as an array, not a
 * single model, or an exception with or without an error code.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.SellPromo.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.SellPromo.Request
{
    /// <summary>
    /// Request for the list of sell promotions that match a filter.
    /// </summary>
    [Serializable]
    public class GetSellPromoRequest : IReturn<GetSellPromoResponse>
    {
        public GetSellPromoRequest(SellPromoFilter filter)
        {
            Filter = filter;
        }
        public SellPromoFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.SellPromo.Response
{
    [Serializable]
    public class GetSellPromoResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array sends false to the base; an empty array still sends true.
        /// </summary>
        public GetSellPromoResponse(SellPromoModel[] models)
            : base(models != null)
        {
            SellPromoModels = models;
        }

        /// <summary>
        /// This overload passes only the exception to the base, with no error code.
        /// </summary>
        public GetSellPromoResponse(Exception ex)
            : base(ex)
        { }

        public GetSellPromoResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SellPromoModel[] SellPromoModels { get; set; }
    }
}
