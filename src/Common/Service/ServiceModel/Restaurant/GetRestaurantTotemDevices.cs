/*
 * Lists totem devices selected by a RestaurantTotemDevicesFilter; the request carries only the
 * filter, and the response wraps the matching models with a flag based on whether the array is
 * non-null.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the list of restaurant totem devices that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantTotemDevicesRequest : IReturn<GetRestaurantTotemDevicesResponse>
    {
        public GetRestaurantTotemDevicesRequest(RestaurantTotemDevicesFilter filter)
        {
            Filter = filter;
        }
        public RestaurantTotemDevicesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantTotemDevicesResponse : ResponseModel
    {
        /// <summary>
        /// Zero devices still passes true because an empty array is not null, while null itself
        /// gives false.
        /// </summary>
        public GetRestaurantTotemDevicesResponse(RestaurantTotemDeviceModel[] models)
            : base(models != null)
        {
            RestaurantTotemDeviceModels = models;
        }

        public GetRestaurantTotemDevicesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Null after the exception constructor, so check it before iterating.
        /// </summary>
        public RestaurantTotemDeviceModel[] RestaurantTotemDeviceModels { get; set; }
    }
}
