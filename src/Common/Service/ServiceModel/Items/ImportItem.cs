/*
 * Sends one ItemModel for import. The reply has no payload and only forwards a bool result, or an
 * exception and code, to ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request that carries one item to be imported.
    /// </summary>
    [Serializable]
    public class ImportItemRequest : IReturn<ImportItemResponse>
    {
        /// <summary>
        /// The model is stored as given and may be null.
        /// </summary>
        public ImportItemRequest(ItemModel itemModel)
        {
            ItemModel = itemModel;
        }
        public ItemModel ItemModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class ImportItemResponse : ResponseModel
    {
        public ImportItemResponse(bool res)
            : base(res)
        {
        }

        public ImportItemResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
