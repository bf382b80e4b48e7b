/*
 * Looks up a single table device by long ID, paired with a response that stores the found model
 * and sets a true flag when it is non-null.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for a single restaurant table device, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetRestaurantTableDeviceRequest : IReturn<GetRestaurantTableDeviceResponse>
    {
        public GetRestaurantTableDeviceRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantTableDeviceResponse : ResponseModel
    {
        /// <summary>
        /// A null argument produces base(false) and leaves RestaurantTableDeviceModel null.
        /// </summary>
        public GetRestaurantTableDeviceResponse(RestaurantTableDeviceModel model)
            : base(model != null)
        {
            RestaurantTableDeviceModel = model;
        }

        /// <summary>
        /// Only the exception and code are passed upward; the model property stays null.
        /// </summary>
        public GetRestaurantTableDeviceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantTableDeviceModel RestaurantTableDeviceModel { get; set; }
    }
}
