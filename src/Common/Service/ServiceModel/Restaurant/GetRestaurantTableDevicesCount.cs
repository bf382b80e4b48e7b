/*
 * Counts table devices matching a filter; the response splits a nullable count into a flag and a
 * plain int.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the number of restaurant table devices that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantTableDevicesCountRequest : IReturn<GetRestaurantTableDevicesCountResponse>
    {
        public GetRestaurantTableDevicesCountRequest(RestaurantTableDevicesFilter filter)
        {
            // The filter is stored without a null check.
            Filter = filter;
        }
        public RestaurantTableDevicesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantTableDevicesCountResponse : ResponseModel
    {
        public GetRestaurantTableDevicesCountResponse(int? count)
            : base(count.HasValue)
        {
            // For count 7 the flag is true and Count is 7; for null the flag is false and Count is
            // 0.
            Count = count.GetValueOrDefault();
        }

        /// <summary>
        /// Count is left at its default of 0 here.
        /// </summary>
        public GetRestaurantTableDevicesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
