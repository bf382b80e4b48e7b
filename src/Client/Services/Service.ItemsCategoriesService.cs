/*
 * Reads, counts, saves and deletes item categories by posting requests through the encrypted
 * client and pulling one field out of each reply. On any exception the error is logged and a
 * neutral value comes back: null for models, 0 for the count and false for the delete.
 */
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.ItemsCategories.Request;
using Common.Service.ServiceModel.ItemsCategories.Response;

namespace Client.Services
{
	public partial class Service
    {
        public ItemsCategoryModel[] GetItemCategories(ItemsCategoriesFilter filter)
        {
            try
            {
                // The request type is written with its full namespace because it lives in
                // Common.Service.ServiceModel.ItemsCategories, which is not among this file's
                // using directives.
                GetItemsCategoriesResponse result = _service.EncryptedClient.Post(new Common.Service.ServiceModel.ItemsCategories.GetItemsCategoriesRequest(filter));
                return result.ItemsCategoryModels;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public int GetItemCategoriesCount(ItemsCategoriesFilter filter)
        {
            try
            {
                GetItemsCategoriesCountResponse result = _service.EncryptedClient.Post(new GetItemsCategoriesCountRequest(filter));
                return result.Count;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return 0;
            }
        }

        public ItemsCategoryModel AddOrUpdateItemCategory(ItemsCategoryModel itemsCategoryModel, bool updateImage = false)
        {
            try
            {
                // updateImage defaults to false, so ordinary saves send the flag as false unless
                // the caller passes true.
                AddOrUpdateItemsCategoryResponse result = _service.EncryptedClient.Post(new AddOrUpdateItemsCategoryRequest(itemsCategoryModel, updateImage));
                return result.ItemsCategoryModel;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public bool DeleteIteCategory(ItemsCategoryModel itemsCategoryModel)
        {
            try
            {
                // The delete request takes an array, so the single model is wrapped in a
                // one-element array.
                DeleteItemsCategoriesResponse result = _service.EncryptedClient.Post(new DeleteItemsCategoriesRequest(new ItemsCategoryModel[] { itemsCategoryModel }));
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
