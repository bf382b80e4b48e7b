/*
 * Request and response for counting the item variants that match an ItemVariantFilter.
 */
using System;
using System.Collections.Generic;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel
{
    [Serializable]
    public class GetItemVariantCountRequest : IReturn<GetItemVariantCountResponse>
    {
        public GetItemVariantCountRequest(ItemVariantFilter filter)
        {
            Filter = filter;
        }
        public ItemVariantFilter Filter { get; set; }
    }


    [Serializable]
    public class GetItemVariantCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count marks failure and leaves Count at 0, so a failed result reads the same as
        /// an empty one unless the success flag is checked.
        /// </summary>
        public GetItemVariantCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetItemVariantCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
