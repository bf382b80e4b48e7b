/*
 * Creates or saves one waiter device. The request carries a RestaurantWaiterDeviceModel. The
 * response wraps the returned model, an exception alone, or an exception with a code, and each
 * form reaches its own ResponseModel constructor.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries one restaurant waiter device to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateRestaurantWaiterDeviceRequest : IReturn<AddOrUpdateRestaurantWaiterDeviceResponse>
    {
        public AddOrUpdateRestaurantWaiterDeviceRequest(RestaurantWaiterDeviceModel model)
        {
            RestaurantWaiterDeviceModel = model;
        }
        /// <summary>
        /// The response property has the same type, so the device travels both ways as one class.
        /// </summary>
        public RestaurantWaiterDeviceModel RestaurantWaiterDeviceModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class AddOrUpdateRestaurantWaiterDeviceResponse : ResponseModel
    {
        /// <summary>
        /// A non-null model passes true to the base and a null one false; the model is kept as
        /// given either way.
        /// </summary>
        public AddOrUpdateRestaurantWaiterDeviceResponse(RestaurantWaiterDeviceModel model)
            : base(model != null)
        {
            RestaurantWaiterDeviceModel = model;
        }

        /// <summary>
        /// No code is passed; the base's one-argument overload decides what is stored.
        /// </summary>
        public AddOrUpdateRestaurantWaiterDeviceResponse(Exception ex)
            : base(ex)
        { }

        /// <summary>
        /// Failure path with an explicit code; RestaurantWaiterDeviceModel stays null.
        /// </summary>
        public AddOrUpdateRestaurantWaiterDeviceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantWaiterDeviceModel RestaurantWaiterDeviceModel { get; set; }
    }
}
