/*
 * Asks the service to reprint chosen rows of one order and names who asked; the response carries
 * only the outcome, from a bool or an exception and error code.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that reprints the given rows of a restaurant order.
    /// </summary>
    [Serializable]
    public class ReprintRestaurantOrderRequest : IReturn<ReprintRestaurantOrderResponse>
    {
        public ReprintRestaurantOrderRequest(long orderId, long[] rowIds, string createdBy)
        {
            OrderID = orderId;
            // Row IDs are stored as given, with no check for null, empty or duplicate entries.
            RowIDs = rowIds;
            CreatedBy = createdBy;
        }
        public long OrderID { get; set; }
        public long[] RowIDs { get; set; }
        public string CreatedBy { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class ReprintRestaurantOrderResponse : ResponseModel
    {
        /// <summary>
        /// The bool goes straight to the base; the response has no other field.
        /// </summary>
        public ReprintRestaurantOrderResponse(bool res)
            : base(res)
        {
        }

        public ReprintRestaurantOrderResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
