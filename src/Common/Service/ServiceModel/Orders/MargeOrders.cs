/*
 * Defines a request that carries the IDs of several orders and a response that returns a single
 * OrderModel, or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Orders
{
    /// <summary>
    /// Request that merges the orders with the given IDs into one.
    /// </summary>
    [Serializable]
    public class MargeOrdersRequest : IReturn<MargeOrdersResponse>
    {
        /// <summary>
        /// The array is stored as given; null, empty or duplicate IDs are not checked here.
        /// </summary>
        public MargeOrdersRequest(long[] ids)
        {
            IDs = ids;
        }
        public long[] IDs { get; set; }
    }


    [Serializable]
    public class MargeOrdersResponse : ResponseModel
    {
        /// <summary>
        /// The success flag is true only when a non-null model comes back.
        /// </summary>
        public MargeOrdersResponse(OrderModel currModel)
            : base(currModel != null)
        {
            OrderModel = currModel;
        }

        public MargeOrdersResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public OrderModel OrderModel { get; set; }
    }
}
