/*
 * Fetches a filtered item list. The request lives in Common.Service.ServiceModel.Items rather than
 * a Request sub-namespace, and IReturn ties it to GetItemsResponse for typed ServiceStack clients.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items
{
    /// <summary>
    /// Request for the list of items that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemsRequest : IReturn<GetItemsResponse>
    {
        public GetItemsRequest(ItemsFilter filter)
        {
            Filter = filter;
        }
        public ItemsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemsResponse : ResponseModel
    {
        /// <summary>
        /// Passes itemModels != null to the base, so an empty result passes true.
        /// </summary>
        public GetItemsResponse(ItemModel[] itemModels)
            : base(itemModels != null)
        {
            ItemModels = itemModels;
        }

        public GetItemsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemModel[] ItemModels { get; set; }
    }
}
