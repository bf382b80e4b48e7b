/*
 * Sends whole item list models for deletion in one call, and the response reports only an outcome
 * flag or an exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemLists.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemLists.Request
{
    /// <summary>
    /// Request that carries the item lists to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteItemListsRequest : IReturn<DeleteItemListsResponse>
    {
        public DeleteItemListsRequest(ItemListModel[] itemListModels)
        {
            ItemListModels = itemListModels;
        }
        public ItemListModel[] ItemListModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemLists.Response
{
    [Serializable]
    public class DeleteItemListsResponse : ResponseModel
    {
        /// <summary>
        /// The flag passes straight to the base, and no list data comes back.
        /// </summary>
        public DeleteItemListsResponse(bool res)
            : base(res)
        {
        }

        public DeleteItemListsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
