/*
 * Counts ingredients matching the same filter type used for the ingredient list; the response
 * folds a nullable int into a flag and a non-nullable Count.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the number of restaurant ingredients that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantIngredientsCountRequest : IReturn<GetRestaurantIngredientsCountResponse>
    {
        public GetRestaurantIngredientsCountRequest(RestaurantIngredientsFilter filter)
        {
            Filter = filter;
        }
        public RestaurantIngredientsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantIngredientsCountResponse : ResponseModel
    {
        public GetRestaurantIngredientsCountResponse(int? count)
            : base(count.HasValue)
        {
            // With count = 12 the flag is true and Count is 12; with null the flag is false and
            // Count is 0.
            Count = count.GetValueOrDefault();
        }

        /// <summary>
        /// Count keeps its default of 0 here as well.
        /// </summary>
        public GetRestaurantIngredientsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
