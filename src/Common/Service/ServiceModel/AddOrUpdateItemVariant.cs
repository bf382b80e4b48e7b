/*
 * Request and response for adding or updating one item variant: the request carries the model, and
 * IReturn ties it to the response type for typed ServiceStack clients.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel
{
    [Serializable]
    public class AddOrUpdateItemVariantRequest : IReturn<AddOrUpdateItemVariantResponse>
    {
        public AddOrUpdateItemVariantRequest(ItemVariantModel model)
        {
            ItemVariantModel = model;
        }
        public ItemVariantModel ItemVariantModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdateItemVariantResponse : ResponseModel
    {
        /// <summary>
        /// The success value passed to the base is whether the returned model is non-null.
        /// </summary>
        public AddOrUpdateItemVariantResponse(ItemVariantModel currModel)
            : base(currModel != null)
        {
            ItemVariantModel = currModel;
        }
        public AddOrUpdateItemVariantResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemVariantModel ItemVariantModel { get; set; }
    }
}
