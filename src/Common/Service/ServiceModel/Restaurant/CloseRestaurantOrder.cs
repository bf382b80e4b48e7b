/*
 * Closes a restaurant order identified by its ID, sending an extra discount and the user closing
 * it. The response has no payload: its state comes from a bool result, from an exception, or from
 * an exception with a code.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that closes a restaurant order with an additional discount.
    /// </summary>
    [Serializable]
    public class CloseRestaurantOrderRequest : IReturn<CloseRestaurantOrderResponse>
    {
        /// <summary>
        /// The discount is a double stored unchanged; its unit and any limits are not checked here.
        /// </summary>
        public CloseRestaurantOrderRequest(long orderId, double additionalDiscount, string createdBy)
        {
            OrderID = orderId;
            AdditionalDiscount = additionalDiscount;
            CreatedBy = createdBy;
        }
        public long OrderID { get; set; }
        public double AdditionalDiscount { get; set; }
        public string CreatedBy { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class CloseRestaurantOrderResponse : ResponseModel
    {
        /// <summary>
        /// res goes straight to the base, so the outcome is read only from ResponseModel.
        /// </summary>
        public CloseRestaurantOrderResponse(bool res)
            : base(res)
        {
        }

        /// <summary>
        /// No code is supplied; the base's one-argument overload decides what is stored.
        /// </summary>
        public CloseRestaurantOrderResponse(Exception ex)
            : base(ex)
        { }

        public CloseRestaurantOrderResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
