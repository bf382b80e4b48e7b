/*
 * Asks the service to print an order's rectification by order ID; the response carries only the
 * outcome handed to the base, from a bool or from an exception and error code.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that prints the rectification ticket of a restaurant order.
    /// </summary>
    [Serializable]
    public class PrintRestaurantOrderRectificationRequest : IReturn<PrintRestaurantOrderRectificationResponse>
    {
        public PrintRestaurantOrderRectificationRequest(long orderId)
        {
            OrderID = orderId;
        }
        public long OrderID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class PrintRestaurantOrderRectificationResponse : ResponseModel
    {
        /// <summary>
        /// No payload: the bool goes straight to the base and is the only result a caller gets.
        /// </summary>
        public PrintRestaurantOrderRectificationResponse(bool res)
            : base(res)
        {
        }

        public PrintRestaurantOrderRectificationResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
