/*
 * Creates or saves one restaurant ingredient. The request carries a RestaurantIngredientModel, and
 * the response returns the resulting model. ResponseModel is set from whether that model is
 * non-null, or from an exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries one restaurant ingredient to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateRestaurantIngredientRequest : IReturn<AddOrUpdateRestaurantIngredientResponse>
    {
        public AddOrUpdateRestaurantIngredientRequest(RestaurantIngredientModel model)
        {
            RestaurantIngredientModel = model;
        }
        /// <summary>
        /// The response uses the same type, so the saved ingredient comes back in the shape it was
        /// sent.
        /// </summary>
        public RestaurantIngredientModel RestaurantIngredientModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class AddOrUpdateRestaurantIngredientResponse : ResponseModel
    {
        /// <summary>
        /// The base flag is model != null; a null model is stored as null.
        /// </summary>
        public AddOrUpdateRestaurantIngredientResponse(RestaurantIngredientModel model)
            : base(model != null)
        {
            RestaurantIngredientModel = model;
        }

        /// <summary>
        /// Error constructor; RestaurantIngredientModel stays null.
        /// </summary>
        public AddOrUpdateRestaurantIngredientResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantIngredientModel RestaurantIngredientModel { get; set; }
    }
}
