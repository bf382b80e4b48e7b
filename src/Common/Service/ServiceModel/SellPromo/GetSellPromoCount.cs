/*
 * Carries a sell promo filter to the service and brings back how many promos match, or the
 * exception and error code.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.SellPromo.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.SellPromo.Request
{
    /// <summary>
    /// Request for the number of sell promotions that match a filter.
    /// </summary>
    [Serializable]
    public class GetSellPromoCountRequest : IReturn<GetSellPromoCountResponse>
    {
        public GetSellPromoCountRequest(SellPromoFilter filter)
        {
            Filter = filter;
        }
        public SellPromoFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.SellPromo.Response
{
    [Serializable]
    public class GetSellPromoCountResponse : ResponseModel
    {
        /// <summary>
        /// The base gets false only when no count was given.
        /// </summary>
        public GetSellPromoCountResponse(int? count)
            : base(count.HasValue)
        {
            // A null count becomes 0 here, so Count 0 alone cannot tell zero matches from a
            // missing result.
            Count = count.GetValueOrDefault();
        }

        public GetSellPromoCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
