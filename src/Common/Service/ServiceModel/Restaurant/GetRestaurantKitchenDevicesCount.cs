/*
 * Counts kitchen devices matching a filter; the response converts an int? result into a flag and
 * an int Count.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the number of restaurant kitchen devices that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantKitchenDevicesCountRequest : IReturn<GetRestaurantKitchenDevicesCountResponse>
    {
        public GetRestaurantKitchenDevicesCountRequest(RestaurantKitchenDevicesFilter filter)
        {
            Filter = filter;
        }
        public RestaurantKitchenDevicesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantKitchenDevicesCountResponse : ResponseModel
    {
        public GetRestaurantKitchenDevicesCountResponse(int? count)
            : base(count.HasValue)
        {
            // A null count becomes Count 0 with a false flag, so a 0 alone does not mean there are
            // no matching devices.
            Count = count.GetValueOrDefault();
        }

        /// <summary>
        /// Count is never assigned here, so it reads 0.
        /// </summary>
        public GetRestaurantKitchenDevicesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
