/*
 * Pairs a request carrying an array of kitchen device models with a response that holds only a
 * flag or an error; IReturn links the two types so a ServiceStack client call yields the typed
 * response.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries the restaurant kitchen devices to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteRestaurantKitchenDevicesRequest : IReturn<DeleteRestaurantKitchenDevicesResponse>
    {
        public DeleteRestaurantKitchenDevicesRequest(RestaurantKitchenDeviceModel[] models)
        {
            // Stores the caller's array reference without copying or checking it, so a null or
            // empty array passes through as is.
            RestaurantKitchenDeviceModels = models;
        }
        public RestaurantKitchenDeviceModel[] RestaurantKitchenDeviceModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class DeleteRestaurantKitchenDevicesResponse : ResponseModel
    {
        public DeleteRestaurantKitchenDevicesResponse(bool res)
            : base(res)
        {
        }

        public DeleteRestaurantKitchenDevicesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
