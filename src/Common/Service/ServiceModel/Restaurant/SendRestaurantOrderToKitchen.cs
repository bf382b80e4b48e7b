/*
 * Asks the service to send one order, given by ID, to the kitchen; the response holds only the
 * outcome, from a bool or an exception and error code.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that sends a restaurant order to the kitchen.
    /// </summary>
    [Serializable]
    public class SendRestaurantOrderToKitchenRequest : IReturn<SendRestaurantOrderToKitchenResponse>
    {
        public SendRestaurantOrderToKitchenRequest(long orderId)
        {
            OrderID = orderId;
        }
        public long OrderID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class SendRestaurantOrderToKitchenResponse : ResponseModel
    {
        /// <summary>
        /// The bool goes straight to the base; there is no payload to read.
        /// </summary>
        public SendRestaurantOrderToKitchenResponse(bool res)
            : base(res)
        {
        }

        public SendRestaurantOrderToKitchenResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
