/*
 * Fetches one totem device by ID; the response stores the model and passes true when that model is
 * not null.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for a single restaurant totem device, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetRestaurantTotemDeviceRequest : IReturn<GetRestaurantTotemDeviceResponse>
    {
        public GetRestaurantTotemDeviceRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantTotemDeviceResponse : ResponseModel
    {
        /// <summary>
        /// With a null model the base gets false and RestaurantTotemDeviceModel stays null.
        /// </summary>
        public GetRestaurantTotemDeviceResponse(RestaurantTotemDeviceModel model)
            : base(model != null)
        {
            RestaurantTotemDeviceModel = model;
        }

        /// <summary>
        /// Only the exception and code are passed on, and the model remains null.
        /// </summary>
        public GetRestaurantTotemDeviceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantTotemDeviceModel RestaurantTotemDeviceModel { get; set; }
    }
}
