/*
 * Defines the filtered list query for orders. The request holds an OrdersFilter, the same type the
 * count query takes. The response returns the matching OrderModel array, or an exception and code.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Orders
{
    /// <summary>
    /// Request for the list of orders that match a filter.
    /// </summary>
    [Serializable]
    public class GetOrdersRequest : IReturn<GetOrdersResponse>
    {
        public GetOrdersRequest(OrdersFilter filter)
        {
            Filter = filter;
        }
        public OrdersFilter Filter { get; set; }
    }


    [Serializable]
    public class GetOrdersResponse : ResponseModel
    {
        /// <summary>
        /// Success depends only on the array being non-null, so an empty array for no matches still
        /// counts as success.
        /// </summary>
        public GetOrdersResponse(OrderModel[] currModels)
            : base(currModels != null)
        {
            OrderModels = currModels;
        }

        public GetOrdersResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public OrderModel[] OrderModels { get; set; }
    }
}
