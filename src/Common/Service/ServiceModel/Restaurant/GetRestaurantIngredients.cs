/*
 * Lists ingredients selected by a RestaurantIngredientsFilter; the filter is passed on unchanged,
 * and the response's flag depends only on whether the returned array is non-null.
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
    /// Request for the list of restaurant ingredients that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantIngredientsRequest : IReturn<GetRestaurantIngredientsResponse>
    {
        public GetRestaurantIngredientsRequest(RestaurantIngredientsFilter filter)
        {
            Filter = filter;
        }
        public RestaurantIngredientsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantIngredientsResponse : ResponseModel
    {
        /// <summary>
        /// For example, an array of 0 ingredients gives true and null gives false; the array is
        /// stored by reference.
        /// </summary>
        public GetRestaurantIngredientsResponse(RestaurantIngredientModel[] models)
            : base(models != null)
        {
            RestaurantIngredientModels = models;
        }

        /// <summary>
        /// The array stays null here, so code reading RestaurantIngredientModels must handle null.
        /// </summary>
        public GetRestaurantIngredientsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantIngredientModel[] RestaurantIngredientModels { get; set; }
    }
}
