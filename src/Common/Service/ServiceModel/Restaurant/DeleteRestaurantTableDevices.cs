/*
 * Request and response contract for deleting table devices as one batch; the request is built from
 * an array, and the response from either a result flag or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries the restaurant table devices to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteRestaurantTableDevicesRequest : IReturn<DeleteRestaurantTableDevicesResponse>
    {
        public DeleteRestaurantTableDevicesRequest(RestaurantTableDeviceModel[] models)
        {
            // The array is held by reference, so later edits to the caller's array show in the
            // request.
            RestaurantTableDeviceModels = models;
        }
        public RestaurantTableDeviceModel[] RestaurantTableDeviceModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class DeleteRestaurantTableDevicesResponse : ResponseModel
    {
        public DeleteRestaurantTableDevicesResponse(bool res)
            : base(res)
        {
        }

        public DeleteRestaurantTableDevicesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
