/*
 * Deletes a batch of categories: the request carries an array of ItemsCategoryModel. The reply
 * holds no data beyond the bool, or the exception and code, that it hands to ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemsCategories.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemsCategories.Request
{
    /// <summary>
    /// Request that carries the item categories to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteItemsCategoriesRequest : IReturn<DeleteItemsCategoriesResponse>
    {
        /// <summary>
        /// The array is stored as given, and null or empty arrays are not rejected here.
        /// </summary>
        public DeleteItemsCategoriesRequest(ItemsCategoryModel[] itemsCategoryModels)
        {
            ItemsCategoryModels = itemsCategoryModels;
        }
        public ItemsCategoryModel[] ItemsCategoryModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemsCategories.Response
{
    [Serializable]
    public class DeleteItemsCategoriesResponse : ResponseModel
    {
        public DeleteItemsCategoriesResponse(bool res)
            : base(res)
        {
        }

        public DeleteItemsCategoriesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
