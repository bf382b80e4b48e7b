/*
 * Looks up one item by numeric ID. The reply wraps an ItemModel and passes whether it is non-null
 * to ResponseModel, or takes an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request for the information of a single item, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetItemInfoRequest : IReturn<GetItemInfoResponse>
    {
        /// <summary>
        /// ID is a plain long, so there is no separate 'no ID' value, and 0 is sent as is.
        /// </summary>
        public GetItemInfoRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemInfoResponse : ResponseModel
    {
        public GetItemInfoResponse(ItemModel itemModel)
            : base(itemModel != null)
        {
            ItemModel = itemModel;
        }

        public GetItemInfoResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemModel ItemModel { get; set; }
    }
}
