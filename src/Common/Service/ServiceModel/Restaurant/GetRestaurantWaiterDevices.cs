/*
 * Sends a waiter device filter to the service and gets back the matching device models as an
 * array, or an exception and error code when the call fails.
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
    /// Request for the list of restaurant waiter devices that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantWaiterDevicesRequest : IReturn<GetRestaurantWaiterDevicesResponse>
    {
        public GetRestaurantWaiterDevicesRequest(RestaurantWaiterDevicesFilter filter)
        {
            Filter = filter;
        }
        public RestaurantWaiterDevicesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantWaiterDevicesResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array sends false to the base; an empty array still sends true, so zero
        /// matches stay distinct from no result.
        /// </summary>
        public GetRestaurantWaiterDevicesResponse(RestaurantWaiterDeviceModel[] models)
            : base(models != null)
        {
            RestaurantWaiterDeviceModels = models;
        }

        /// <summary>
        /// The error path leaves the array null, not empty.
        /// </summary>
        public GetRestaurantWaiterDevicesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantWaiterDeviceModel[] RestaurantWaiterDeviceModels { get; set; }
    }
}
