/*
 * Creates or saves one table device. The request carries a RestaurantTableDeviceModel. The
 * response is built from the returned model, from an exception alone, or from an exception with a
 * code, and each form reaches a different ResponseModel constructor.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries one restaurant table device to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateRestaurantTableDeviceRequest : IReturn<AddOrUpdateRestaurantTableDeviceResponse>
    {
        public AddOrUpdateRestaurantTableDeviceRequest(RestaurantTableDeviceModel model)
        {
            RestaurantTableDeviceModel = model;
        }
        /// <summary>
        /// The response property shares this type, so the device travels both ways as one class.
        /// </summary>
        public RestaurantTableDeviceModel RestaurantTableDeviceModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class AddOrUpdateRestaurantTableDeviceResponse : ResponseModel
    {
        /// <summary>
        /// A null model gives the base false and leaves RestaurantTableDeviceModel null.
        /// </summary>
        public AddOrUpdateRestaurantTableDeviceResponse(RestaurantTableDeviceModel model)
            : base(model != null)
        {
            RestaurantTableDeviceModel = model;
        }

        /// <summary>
        /// No code is passed; the base's one-argument overload decides what is recorded.
        /// </summary>
        public AddOrUpdateRestaurantTableDeviceResponse(Exception ex)
            : base(ex)
        { }

        /// <summary>
        /// Failure path with an explicit code; the model property stays null.
        /// </summary>
        public AddOrUpdateRestaurantTableDeviceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantTableDeviceModel RestaurantTableDeviceModel { get; set; }
    }
}
