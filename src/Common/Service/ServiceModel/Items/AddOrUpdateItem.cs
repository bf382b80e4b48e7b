/*
 * Carries one item to the service to be saved and returns the saved item. The response type is
 * named in the plural, AddOrUpdateItemsResponse, though it holds a single ItemModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request that carries one item to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateItemRequest : IReturn<AddOrUpdateItemsResponse>
    {
        public AddOrUpdateItemRequest(ItemModel itemModel)
        {
            ItemModel = itemModel;
        }
        public ItemModel ItemModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class AddOrUpdateItemsResponse : ResponseModel
    {
        /// <summary>
        /// A null item hands false to the base and a non-null one true.
        /// </summary>
        public AddOrUpdateItemsResponse(ItemModel itemModel)
            : base(itemModel != null)
        {
            ItemModel = itemModel;
        }

        public AddOrUpdateItemsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Error path with the exception alone, for callers that have no code.
        /// </summary>
        public AddOrUpdateItemsResponse(Exception ex)
            : base(ex)
        { }

        public ItemModel ItemModel { get; set; }
    }
}
