/*
 * Defines a fetch of a single order by its numeric ID. The response returns the OrderModel, or an
 * exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Orders
{
    /// <summary>
    /// Request for a single order, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetOrderRequest : IReturn<GetOrderResponse>
    {
        /// <summary>
        /// The ID is stored without a range check, so 0 or a negative value reaches the handler
        /// unchanged.
        /// </summary>
        public GetOrderRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }


    [Serializable]
    public class GetOrderResponse : ResponseModel
    {
        /// <summary>
        /// A null model sets the success flag false.
        /// </summary>
        public GetOrderResponse(OrderModel currModel)
            : base(currModel != null)
        {
            OrderModel = currModel;
        }

        public GetOrderResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public OrderModel OrderModel { get; set; }
    }
}
