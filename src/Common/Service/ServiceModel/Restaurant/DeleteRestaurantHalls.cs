/*
 * Sends an array of RestaurantHallModel to be deleted together. The response has no payload beyond
 * the ResponseModel state set from a bool or from an exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries the restaurant halls to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteRestaurantHallsRequest : IReturn<DeleteRestaurantHallsResponse>
    {
        public DeleteRestaurantHallsRequest(RestaurantHallModel[] models)
        {
            // Stored as given, with no check for null or an empty array.
            RestaurantHallModels = models;
        }
        public RestaurantHallModel[] RestaurantHallModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class DeleteRestaurantHallsResponse : ResponseModel
    {
        /// <summary>
        /// res goes to the base unchanged.
        /// </summary>
        public DeleteRestaurantHallsResponse(bool res)
            : base(res)
        {
        }

        public DeleteRestaurantHallsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
