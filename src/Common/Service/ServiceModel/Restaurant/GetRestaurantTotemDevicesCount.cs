/*
 * Carries a totem device filter to the service and brings back how many devices match, or the
 * exception and error code if the call failed; IReturn lets a ServiceStack typed client know the
 * reply type without being told.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the number of restaurant totem devices that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantTotemDevicesCountRequest : IReturn<GetRestaurantTotemDevicesCountResponse>
    {
        public GetRestaurantTotemDevicesCountRequest(RestaurantTotemDevicesFilter filter)
        {
            Filter = filter;
        }
        public RestaurantTotemDevicesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantTotemDevicesCountResponse : ResponseModel
    {
        /// <summary>
        /// The base gets false only when no count was given.
        /// </summary>
        public GetRestaurantTotemDevicesCountResponse(int? count)
            : base(count.HasValue)
        {
            // A null count becomes 0 here while the base gets false, so a Count of 0 alone cannot
            // tell zero matches from no result.
            Count = count.GetValueOrDefault();
        }

        /// <summary>
        /// On this error path Count is never set and keeps its default of 0.
        /// </summary>
        public GetRestaurantTotemDevicesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
