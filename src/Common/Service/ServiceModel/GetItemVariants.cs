/*
 * Request and response for fetching the item variants that match an ItemVariantFilter.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel
{
    [Serializable]
    public class GetItemVariantsRequest : IReturn<GetItemVariantsResponse>
    {
        public GetItemVariantsRequest(ItemVariantFilter filter)
        {
            Filter = filter;
        }
        public ItemVariantFilter Filter { get; set; }
    }


    [Serializable]
    public class GetItemVariantsResponse : ResponseModel
    {
        /// <summary>
        /// A null array marks failure, while an empty array still counts as success, since only the
        /// null check feeds the base flag.
        /// </summary>
        public GetItemVariantsResponse(ItemVariantModel[] currModels)
            : base(currModels != null)
        {
            ItemVariantModels = currModels;
        }

        public GetItemVariantsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemVariantModel[] ItemVariantModels { get; set; }
    }
}
