/*
 * Asks the service to open an order on a table, with an optional cover count and the creator's
 * name, and returns the new order ID, or an exception and error code.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that opens an order on a table for the given number of covers.
    /// </summary>
    [Serializable]
    public class OpenRestaurantTableOrderRequest : IReturn<OpenRestaurantTableOrderResponse>
    {
        public OpenRestaurantTableOrderRequest(long tableId, int? covers, string createdBy)
        {
            TableID = tableId;
            // Covers is nullable, so a request can leave the cover count unset instead of sending
            // 0.
            Covers = covers;
            CreatedBy = createdBy;
        }
        public long TableID { get; set; }
        public int? Covers { get; set; }
        public string CreatedBy { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class OpenRestaurantTableOrderResponse : ResponseModel
    {
        /// <summary>
        /// The base gets false only when no order ID came back.
        /// </summary>
        public OpenRestaurantTableOrderResponse(long? orderId)
            : base(orderId.HasValue)
        {
            // A null ID becomes 0 here, so OrderID 0 with a false base flag means no order was
            // opened.
            OrderID = orderId.GetValueOrDefault();
        }

        public OpenRestaurantTableOrderResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public long OrderID { get; set; }
    }
}
