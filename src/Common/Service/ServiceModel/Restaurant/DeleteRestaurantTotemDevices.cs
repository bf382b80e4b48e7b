/*
 * Describes a batch delete of totem devices: the request wraps the models to remove, and the
 * response is built either from a result flag or from an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries the restaurant totem devices to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteRestaurantTotemDevicesRequest : IReturn<DeleteRestaurantTotemDevicesResponse>
    {
        public DeleteRestaurantTotemDevicesRequest(RestaurantTotemDeviceModel[] models)
        {
            RestaurantTotemDeviceModels = models;
        }
        public RestaurantTotemDeviceModel[] RestaurantTotemDeviceModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class DeleteRestaurantTotemDevicesResponse : ResponseModel
    {
        public DeleteRestaurantTotemDevicesResponse(bool res)
            : base(res)
        {
        }

        /// <summary>
        /// Leaves no totem-specific data on the response; all of its state is in the ResponseModel
        /// base.
        /// </summary>
        public DeleteRestaurantTotemDevicesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
