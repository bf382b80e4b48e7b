/*
 * Lists kitchen devices matching a RestaurantKitchenDevicesFilter, which it shares with the
 * kitchen device count request; the response holds the matching models as an array.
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
    /// Request for the list of restaurant kitchen devices that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantKitchenDevicesRequest : IReturn<GetRestaurantKitchenDevicesResponse>
    {
        public GetRestaurantKitchenDevicesRequest(RestaurantKitchenDevicesFilter filter)
        {
            // The filter reference is kept as given, including null, with no validation here.
            Filter = filter;
        }
        public RestaurantKitchenDevicesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantKitchenDevicesResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array gives false; an empty array is a valid answer with no devices.
        /// </summary>
        public GetRestaurantKitchenDevicesResponse(RestaurantKitchenDeviceModel[] models)
            : base(models != null)
        {
            RestaurantKitchenDeviceModels = models;
        }

        public GetRestaurantKitchenDevicesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Null when the exception constructor was used.
        /// </summary>
        public RestaurantKitchenDeviceModel[] RestaurantKitchenDeviceModels { get; set; }
    }
}
