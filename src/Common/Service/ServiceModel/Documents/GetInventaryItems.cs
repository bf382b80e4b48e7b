/*
 * Fetches inventory items as an ItemModel array; the request has no properties, so it carries no
 * input at all.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the items of the inventory.
    /// </summary>
    [Serializable]
    public class GetInventaryItemsRequest : IReturn<GetInventaryItemsResponse>
    {
        public GetInventaryItemsRequest()
        {
        }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetInventaryItemsResponse : ResponseModel
    {
        /// <summary>
        /// A null array gives false to the base and an empty one gives true, so an empty item list
        /// is not reported the same way as a null.
        /// </summary>
        public GetInventaryItemsResponse(ItemModel[] currModels)
            : base(currModels != null)
        {
            ItemModels = currModels;
        }

        public GetInventaryItemsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemModel[] ItemModels { get; set; }
    }
}
