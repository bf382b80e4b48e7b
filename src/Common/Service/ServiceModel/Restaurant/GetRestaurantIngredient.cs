/*
 * Fetches one ingredient by its long ID; the response records whether a model was supplied and
 * holds that model.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for a single restaurant ingredient, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetRestaurantIngredientRequest : IReturn<GetRestaurantIngredientResponse>
    {
        public GetRestaurantIngredientRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantIngredientResponse : ResponseModel
    {
        /// <summary>
        /// Passing null yields a false flag and a null RestaurantIngredientModel, so check the
        /// model before using it.
        /// </summary>
        public GetRestaurantIngredientResponse(RestaurantIngredientModel model)
            : base(model != null)
        {
            RestaurantIngredientModel = model;
        }

        /// <summary>
        /// When the response is built from an exception and code instead, the model property is
        /// also left null.
        /// </summary>
        public GetRestaurantIngredientResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantIngredientModel RestaurantIngredientModel { get; set; }
    }
}
