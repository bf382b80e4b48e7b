/*
 * Fetches the item lists that match a filter and returns them as an array through a response in
 * the Response namespace.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemLists.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemLists.Request
{
    /// <summary>
    /// Request for the list of item lists that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemListsRequest : IReturn<GetItemListsResponse>
    {
        public GetItemListsRequest(ItemListFilter filter)
        {
            Filter = filter;
        }
        public ItemListFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemLists.Response
{
    [Serializable]
    public class GetItemListsResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array hands false, so an empty array still counts as a result and hands
        /// true.
        /// </summary>
        public GetItemListsResponse(ItemListModel[] itemListModels)
            : base(itemListModels != null)
        {
            ItemListModels = itemListModels;
        }

        public GetItemListsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemListModel[] ItemListModels { get; set; }
    }
}
