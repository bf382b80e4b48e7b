/*
 * Covers restaurant ingredients with the same five operations used for halls and tables: filtered
 * list, fetch by id, count, add-or-update, and delete of an array. Each method posts one request
 * through the encrypted client and returns one field of the typed response, whose type C# infers
 * from the request argument. Any exception is logged and replaced by null, 0 or false, so those
 * values mean either an empty answer or a failed call.
 */
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Restaurant.Request;
using Common.Service.ServiceModel.Restaurant.Response;

namespace Client.Services
{
	public partial class Service
    {
        public RestaurantIngredientModel[] GetRestaurantIngredients(RestaurantIngredientsFilter filter)
        {
            try
            {
                GetRestaurantIngredientsResponse result = _service.EncryptedClient.Post(new GetRestaurantIngredientsRequest(filter));
                return result.RestaurantIngredientModels;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public RestaurantIngredientModel GetRestaurantIngredient(long id)
        {
            try
            {
                GetRestaurantIngredientResponse result = _service.EncryptedClient.Post(new GetRestaurantIngredientRequest(id));
                // Looks up by numeric id, and null covers both a reply with no model and a thrown
                // exception.
                return result.RestaurantIngredientModel;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        } 
        public int GetRestaurantIngredientsCount(RestaurantIngredientsFilter filter)
        {
            try
            {
                GetRestaurantIngredientsCountResponse result = _service.EncryptedClient.Post(new GetRestaurantIngredientsCountRequest(filter));
                return result.Count;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return 0;
            }
        }
        public RestaurantIngredientModel AddOrUpdateRestaurantIngredient(RestaurantIngredientModel model)
        {
            try
            {
                AddOrUpdateRestaurantIngredientResponse result = _service.EncryptedClient.Post(new AddOrUpdateRestaurantIngredientRequest(model));
                // The returned model is read from the reply, not taken from the object passed in.
                return result.RestaurantIngredientModel;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public bool DeleteRestaurantIngredients(RestaurantIngredientModel[] models)
        {
            try
            {
                DeleteRestaurantIngredientsResponse result = _service.EncryptedClient.Post(new DeleteRestaurantIngredientsRequest(models));
                // One boolean answers for the whole array, and false is also the fallback after a
                // logged exception.
                return result.Result;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return false;
            }
        }
    }
}
