/*
 * Creates or saves one hall decoration. The request carries a RestaurantHallDecorationModel. The
 * response hands back the resulting model with the presence flag that ResponseModel receives, or
 * else an exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries one hall decoration to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateRestaurantHallDecorationRequest : IReturn<AddOrUpdateRestaurantHallDecorationResponse>
    {
        public AddOrUpdateRestaurantHallDecorationRequest(RestaurantHallDecorationModel model)
        {
            RestaurantHallDecorationModel = model;
        }
        /// <summary>
        /// The response property has the same type, so one class travels both to and from the
        /// service.
        /// </summary>
        public RestaurantHallDecorationModel RestaurantHallDecorationModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class AddOrUpdateRestaurantHallDecorationResponse : ResponseModel
    {
        /// <summary>
        /// A null model gives the base false and leaves RestaurantHallDecorationModel null.
        /// </summary>
        public AddOrUpdateRestaurantHallDecorationResponse(RestaurantHallDecorationModel model)
            : base(model != null)
        {
            RestaurantHallDecorationModel = model;
        }

        /// <summary>
        /// Failure path; only the exception and code reach ResponseModel.
        /// </summary>
        public AddOrUpdateRestaurantHallDecorationResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantHallDecorationModel RestaurantHallDecorationModel { get; set; }
    }
}
