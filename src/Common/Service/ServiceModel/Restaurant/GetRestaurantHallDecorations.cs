/*
 * Fetches hall decorations selected by a filter object; the request carries only the filter, and
 * the response wraps the resulting array, setting its flag by whether that array is non-null.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the list of hall decorations that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantHallDecorationsRequest : IReturn<GetRestaurantHallDecorationsResponse>
    {
        public GetRestaurantHallDecorationsRequest(RestaurantHallDecorationsFilter filter)
        {
            Filter = filter;
        }
        public RestaurantHallDecorationsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantHallDecorationsResponse : ResponseModel
    {
        /// <summary>
        /// Only null is tested, so an empty array still counts: zero decorations gives base(true)
        /// with a zero-length array, while null gives base(false).
        /// </summary>
        public GetRestaurantHallDecorationsResponse(RestaurantHallDecorationModel[] models)
            : base(models != null)
        {
            RestaurantHallDecorationModels = models;
        }

        public GetRestaurantHallDecorationsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantHallDecorationModel[] RestaurantHallDecorationModels { get; set; }
    }
}
