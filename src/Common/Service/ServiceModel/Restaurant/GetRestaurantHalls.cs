/*
 * Lists halls matching a RestaurantHallsFilter; the hall count request takes the same filter type,
 * so one filter can ask for both a list and its total.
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
    /// Request for the list of restaurant halls that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantHallsRequest : IReturn<GetRestaurantHallsResponse>
    {
        public GetRestaurantHallsRequest(RestaurantHallsFilter filter)
        {
            Filter = filter;
        }
        public RestaurantHallsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantHallsResponse : ResponseModel
    {
        /// <summary>
        /// The flag is models != null, so an empty result still passes true.
        /// </summary>
        public GetRestaurantHallsResponse(RestaurantHallModel[] models)
            : base(models != null)
        {
            RestaurantHallModels = models;
        }

        /// <summary>
        /// The array stays null on this path.
        /// </summary>
        public GetRestaurantHallsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantHallModel[] RestaurantHallModels { get; set; }
    }
}
