/*
 * Creates or saves one totem device. The request carries a RestaurantTotemDeviceModel. The
 * response is built from the resulting model, from an exception alone, or from an exception with a
 * code, and each form reaches a matching ResponseModel constructor.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries one restaurant totem device to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateRestaurantTotemDeviceRequest : IReturn<AddOrUpdateRestaurantTotemDeviceResponse>
    {
        public AddOrUpdateRestaurantTotemDeviceRequest(RestaurantTotemDeviceModel model)
        {
            RestaurantTotemDeviceModel = model;
        }
        /// <summary>
        /// The response property uses the same type, so the saved device comes back in the shape it
        /// was sent.
        /// </summary>
        public RestaurantTotemDeviceModel RestaurantTotemDeviceModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class AddOrUpdateRestaurantTotemDeviceResponse : ResponseModel
    {
        /// <summary>
        /// The flag is model != null, and a null model is stored as null.
        /// </summary>
        public AddOrUpdateRestaurantTotemDeviceResponse(RestaurantTotemDeviceModel model)
            : base(model != null)
        {
            RestaurantTotemDeviceModel = model;
        }

        /// <summary>
        /// No code is supplied; what the base records then is decided by its one-argument overload.
        /// </summary>
        public AddOrUpdateRestaurantTotemDeviceResponse(Exception ex)
            : base(ex)
        { }

        /// <summary>
        /// Failure path with an explicit code; RestaurantTotemDeviceModel stays null.
        /// </summary>
        public AddOrUpdateRestaurantTotemDeviceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantTotemDeviceModel RestaurantTotemDeviceModel { get; set; }
    }
}
