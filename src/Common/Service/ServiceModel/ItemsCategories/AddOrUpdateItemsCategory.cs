/*
 * Saves an item category: the request carries the category model and a separate UpdateImage
 * switch. The reply returns an ItemsCategoryModel, passing whether it is non-null to
 * ResponseModel, or takes an exception and code instead. IReturn ties request to reply for typed
 * ServiceStack clients.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemsCategories.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemsCategories.Request
{
    /// <summary>
    /// Request that carries one item category to be created or saved, saying whether its image is saved too.
    /// </summary>
    [Serializable]
    public class AddOrUpdateItemsCategoryRequest : IReturn<AddOrUpdateItemsCategoryResponse>
    {
        /// <summary>
        /// Both values are stored unchecked, and the model may be null.
        /// </summary>
        public AddOrUpdateItemsCategoryRequest(ItemsCategoryModel itemsCategoryModel, bool updateImage)
        {
            ItemsCategoryModel = itemsCategoryModel;
            UpdateImage = updateImage;
        }
        public ItemsCategoryModel ItemsCategoryModel { get; set; }
        public bool UpdateImage { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemsCategories.Response
{
    [Serializable]
    public class AddOrUpdateItemsCategoryResponse : ResponseModel
    {
        /// <summary>
        /// Null passes false to the base and leaves ItemsCategoryModel null, while any returned
        /// model passes true.
        /// </summary>
        public AddOrUpdateItemsCategoryResponse(ItemsCategoryModel itemsCategoryModel)
            : base(itemsCategoryModel != null)
        {
            ItemsCategoryModel = itemsCategoryModel;
        }

        public AddOrUpdateItemsCategoryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemsCategoryModel ItemsCategoryModel { get; set; }
    }
}
