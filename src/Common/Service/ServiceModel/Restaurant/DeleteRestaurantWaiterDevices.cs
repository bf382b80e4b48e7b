/*
 * Batch delete contract for waiter devices, built like the other delete pairs: an array in the
 * request, and a response that holds only base-class state.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries the restaurant waiter devices to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteRestaurantWaiterDevicesRequest : IReturn<DeleteRestaurantWaiterDevicesResponse>
    {
        public DeleteRestaurantWaiterDevicesRequest(RestaurantWaiterDeviceModel[] models)
        {
            // No copy or null check is made; an empty array is kept as a zero-length batch.
            RestaurantWaiterDeviceModels = models;
        }
        public RestaurantWaiterDeviceModel[] RestaurantWaiterDeviceModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class DeleteRestaurantWaiterDevicesResponse : ResponseModel
    {
        public DeleteRestaurantWaiterDevicesResponse(bool res)
            : base(res)
        {
        }

        public DeleteRestaurantWaiterDevicesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
