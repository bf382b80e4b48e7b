/*
 * Sends an array of RestaurantIngredientModel to be deleted together. The response holds no data,
 * only the ResponseModel state, built from a bool result or from an exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries the restaurant ingredients to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteRestaurantIngredientsRequest : IReturn<DeleteRestaurantIngredientsResponse>
    {
        public DeleteRestaurantIngredientsRequest(RestaurantIngredientModel[] models)
        {
            // The array is kept as passed; null and empty arrays are not rejected here.
            RestaurantIngredientModels = models;
        }
        public RestaurantIngredientModel[] RestaurantIngredientModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class DeleteRestaurantIngredientsResponse : ResponseModel
    {
        /// <summary>
        /// res is handed to the base unchanged and is the only outcome the caller sees.
        /// </summary>
        public DeleteRestaurantIngredientsResponse(bool res)
            : base(res)
        {
        }

        public DeleteRestaurantIngredientsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
