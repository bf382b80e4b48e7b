/*
 * Request and response for fetching one item variant by its ID. The response counts as successful
 * only when the model it wraps is non-null, and its other constructor carries an exception and
 * code instead.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel
{
    [Serializable]
    public class GetItemVariantRequest : IReturn<GetItemVariantResponse>
    {
        public GetItemVariantRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }


    [Serializable]
    public class GetItemVariantResponse : ResponseModel
    {
        public GetItemVariantResponse(ItemVariantModel currModel)
            : base(currModel != null)
        {
            ItemVariantModel = currModel;
        }


        public GetItemVariantResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemVariantModel ItemVariantModel { get; set; }
    }
}
