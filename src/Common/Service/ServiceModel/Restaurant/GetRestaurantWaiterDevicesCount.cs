/*
 * Carries a waiter device filter to the service and brings back how many devices match, or the
 * exception and error code if the call failed.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the number of restaurant waiter devices that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantWaiterDevicesCountRequest : IReturn<GetRestaurantWaiterDevicesCountResponse>
    {
        public GetRestaurantWaiterDevicesCountRequest(RestaurantWaiterDevicesFilter filter)
        {
            Filter = filter;
        }
        public RestaurantWaiterDevicesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantWaiterDevicesCountResponse : ResponseModel
    {
        /// <summary>
        /// The base gets false only when no count was given.
        /// </summary>
        public GetRestaurantWaiterDevicesCountResponse(int? count)
            : base(count.HasValue)
        {
            // A null count becomes 0 here while the base gets false, so Count 0 alone cannot tell
            // zero matches from no result.
            Count = count.GetValueOrDefault();
        }

        /// <summary>
        /// On this error path Count keeps its default of 0.
        /// </summary>
        public GetRestaurantWaiterDevicesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
