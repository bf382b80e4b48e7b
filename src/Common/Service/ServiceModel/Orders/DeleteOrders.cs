/*
 * Pairs a request that carries an array of orders to delete with a response that holds only a
 * success flag, or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Orders
{
    /// <summary>
    /// Request that carries the orders to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteOrdersRequest : IReturn<DeleteOrdersResponse>
    {
        public DeleteOrdersRequest(OrderModel[] orderModels)
        {
            OrderModels = orderModels;
        }
        public OrderModel[] OrderModels { get; set; }
    }


    [Serializable]
    public class DeleteOrdersResponse : ResponseModel
    {
        /// <summary>
        /// The flag is forwarded as given; no deleted items or count come back to the caller.
        /// </summary>
        public DeleteOrdersResponse(bool res)
            : base(res)
        {
        }

        public DeleteOrdersResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
