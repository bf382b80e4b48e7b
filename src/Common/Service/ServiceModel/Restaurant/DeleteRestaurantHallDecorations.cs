/*
 * Sends an array of RestaurantHallDecorationModel to be deleted in one request. The response
 * carries no data, only the ResponseModel state set from a bool or from an exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries the hall decorations to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteRestaurantHallDecorationsRequest : IReturn<DeleteRestaurantHallDecorationsResponse>
    {
        public DeleteRestaurantHallDecorationsRequest(RestaurantHallDecorationModel[] models)
        {
            // The array is stored as given; this constructor checks neither null nor duplicates.
            RestaurantHallDecorationModels = models;
        }
        public RestaurantHallDecorationModel[] RestaurantHallDecorationModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class DeleteRestaurantHallDecorationsResponse : ResponseModel
    {
        /// <summary>
        /// res is passed through unchanged and is the caller's only sign of the outcome.
        /// </summary>
        public DeleteRestaurantHallDecorationsResponse(bool res)
            : base(res)
        {
        }

        public DeleteRestaurantHallDecorationsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
