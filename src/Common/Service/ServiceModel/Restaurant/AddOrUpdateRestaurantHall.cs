/*
 * Request and response pair for creating or saving one restaurant hall. The request sits in
 * Restaurant.Request and the response in Restaurant.Response, which is imported at the top so
 * IReturn can name it.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries one restaurant hall to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateRestaurantHallRequest : IReturn<AddOrUpdateRestaurantHallResponse>
    {
        public AddOrUpdateRestaurantHallRequest(RestaurantHallModel model)
        {
            RestaurantHallModel = model;
        }
        /// <summary>
        /// The same model type appears on the response, so a single class describes the hall in
        /// both directions.
        /// </summary>
        public RestaurantHallModel RestaurantHallModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class AddOrUpdateRestaurantHallResponse : ResponseModel
    {
        /// <summary>
        /// Wraps the hall model the service returns and passes ResponseModel whether it is
        /// non-null.
        /// </summary>
        public AddOrUpdateRestaurantHallResponse(RestaurantHallModel model)
            : base(model != null)
        {
            RestaurantHallModel = model;
        }

        /// <summary>
        /// Error constructor; RestaurantHallModel stays null.
        /// </summary>
        public AddOrUpdateRestaurantHallResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantHallModel RestaurantHallModel { get; set; }
    }
}
