/*
 * Request and response for deleting a batch of item variants. The request carries the models, and
 * the response carries only a success flag or, through its second constructor, an exception and
 * code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel
{
    [Serializable]
    public class DeleteItemVariantsRequest : IReturn<DeleteItemVariantsResponse>
    {
        public DeleteItemVariantsRequest(ItemVariantModel[] currModels)
        {
            ItemVariantsModels = currModels;
        }
        public ItemVariantModel[] ItemVariantsModels { get; set; }
    }


    [Serializable]
    public class DeleteItemVariantsResponse : ResponseModel
    {
        public DeleteItemVariantsResponse(bool res)
            : base(res)
        {
        }
        public DeleteItemVariantsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
