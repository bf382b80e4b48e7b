/*
 * Looks up a single kitchen device by ID, with a response whose flag is computed from whether a
 * model is present.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for a single restaurant kitchen device, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetRestaurantKitchenDeviceRequest : IReturn<GetRestaurantKitchenDeviceResponse>
    {
        public GetRestaurantKitchenDeviceRequest(long id)
        {
            ID = id;
        }
        /// <summary>
        /// ID is a long with no range check; zero or negative values are stored as given.
        /// </summary>
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantKitchenDeviceResponse : ResponseModel
    {
        /// <summary>
        /// The flag is derived here, not supplied: a non-null model gives true, and null gives
        /// false with the property left null.
        /// </summary>
        public GetRestaurantKitchenDeviceResponse(RestaurantKitchenDeviceModel model)
            : base(model != null)
        {
            RestaurantKitchenDeviceModel = model;
        }

        public GetRestaurantKitchenDeviceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantKitchenDeviceModel RestaurantKitchenDeviceModel { get; set; }
    }
}
