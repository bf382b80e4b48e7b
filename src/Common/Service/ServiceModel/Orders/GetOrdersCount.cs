/*
 * Defines the count query for orders, using the same OrdersFilter type as the list query.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Orders
{
    /// <summary>
    /// Request for the number of orders that match a filter.
    /// </summary>
    [Serializable]
    public class GetOrdersCountRequest : IReturn<GetOrdersCountResponse>
    {
        public GetOrdersCountRequest(OrdersFilter filter)
        {
            Filter = filter;
        }
        public OrdersFilter Filter { get; set; }
    }


    [Serializable]
    public class GetOrdersCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives flag false and Count 0, while 3 gives true and 3. A real 0 gives true
        /// and 0, so only the flag separates failure from an empty result.
        /// </summary>
        public GetOrdersCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetOrdersCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
