/*
 * Fetches one item list by its numeric ID and returns the found list, or an exception with a code,
 * through a response in the Response namespace.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemLists.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemLists.Request
{
    /// <summary>
    /// Request for a single item list, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetItemListRequest : IReturn<GetItemListResponse>
    {
        public GetItemListRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemLists.Response
{
    [Serializable]
    public class GetItemListResponse : ResponseModel
    {
        /// <summary>
        /// Null hands false to the base and leaves ItemListModel null, so callers must check it
        /// before use.
        /// </summary>
        public GetItemListResponse(ItemListModel itemListModel)
            : base(itemListModel != null)
        {
            ItemListModel = itemListModel;
        }

        public GetItemListResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemListModel ItemListModel { get; set; }
    }
}
