/*
 * Creates or saves one kitchen device. The request carries a RestaurantKitchenDeviceModel. The
 * response can be built from the returned model, from an exception alone, or from an exception
 * with a code, and each form feeds a different ResponseModel constructor.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries one restaurant kitchen device to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateRestaurantKitchenDeviceRequest : IReturn<AddOrUpdateRestaurantKitchenDeviceResponse>
    {
        public AddOrUpdateRestaurantKitchenDeviceRequest(RestaurantKitchenDeviceModel model)
        {
            RestaurantKitchenDeviceModel = model;
        }
        public RestaurantKitchenDeviceModel RestaurantKitchenDeviceModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class AddOrUpdateRestaurantKitchenDeviceResponse : ResponseModel
    {
        /// <summary>
        /// Passes the base true when the model is non-null and false otherwise, then stores the
        /// model as given.
        /// </summary>
        public AddOrUpdateRestaurantKitchenDeviceResponse(RestaurantKitchenDeviceModel model)
            : base(model != null)
        {
            RestaurantKitchenDeviceModel = model;
        }

        /// <summary>
        /// No code is passed here; what the base records in that case is decided by its
        /// one-argument overload.
        /// </summary>
        public AddOrUpdateRestaurantKitchenDeviceResponse(Exception ex)
            : base(ex)
        { }

        /// <summary>
        /// Failure path with an explicit code; RestaurantKitchenDeviceModel stays null.
        /// </summary>
        public AddOrUpdateRestaurantKitchenDeviceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantKitchenDeviceModel RestaurantKitchenDeviceModel { get; set; }
    }
}
