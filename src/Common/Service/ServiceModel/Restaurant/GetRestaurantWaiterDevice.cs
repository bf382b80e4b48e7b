/*
 * Asks the service for one waiter device by its ID; the response holds that device model, or the
 * exception and error code on failure.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for a single restaurant waiter device, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetRestaurantWaiterDeviceRequest : IReturn<GetRestaurantWaiterDeviceResponse>
    {
        public GetRestaurantWaiterDeviceRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantWaiterDeviceResponse : ResponseModel
    {
        /// <summary>
        /// A null model sends false to the base and leaves RestaurantWaiterDeviceModel null, so a
        /// caller reading the model must allow for null.
        /// </summary>
        public GetRestaurantWaiterDeviceResponse(RestaurantWaiterDeviceModel model)
            : base(model != null)
        {
            RestaurantWaiterDeviceModel = model;
        }

        /// <summary>
        /// The error path never sets the model, so it stays null.
        /// </summary>
        public GetRestaurantWaiterDeviceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantWaiterDeviceModel RestaurantWaiterDeviceModel { get; set; }
    }
}
