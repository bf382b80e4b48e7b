/*
 * Carries one item list to the service to be saved and returns the saved list. The request and
 * response live in separate Request and Response namespaces tied by IReturn.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemLists.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemLists.Request
{
    /// <summary>
    /// Request that carries one item list to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateItemListRequest : IReturn<AddOrUpdateItemListResponse>
    {
        public AddOrUpdateItemListRequest(ItemListModel itemListModel)
        {
            ItemListModel = itemListModel;
        }
        public ItemListModel ItemListModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemLists.Response
{
    [Serializable]
    public class AddOrUpdateItemListResponse : ResponseModel
    {
        /// <summary>
        /// Hands true to the base only when a list came back, and stores the list either way.
        /// </summary>
        public AddOrUpdateItemListResponse(ItemListModel itemListModel)
            : base(itemListModel != null)
        {
            ItemListModel = itemListModel;
        }

        public AddOrUpdateItemListResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemListModel ItemListModel { get; set; }
    }
}
