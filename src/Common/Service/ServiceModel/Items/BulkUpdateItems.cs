/*
 * Sends one ItemBulkUpdateModel together with many item IDs and a user name in a single request,
 * and the response reports only an outcome flag or an exception.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request that applies one set of changes to many items at once, on behalf of a user.
    /// </summary>
    [Serializable]
    public class BulkUpdateItemsRequest : IReturn<BulkUpdateItemsResponse>
    {
        /// <summary>
        /// The itemIds array is stored as IDs by reference, not copied, and no check is made for
        /// null, empty or repeated IDs.
        /// </summary>
        public BulkUpdateItemsRequest(long[] itemIds, ItemBulkUpdateModel itemBulkUpdateModel, string user)
        {
            IDs = itemIds;
            ItemBulkUpdateModel = itemBulkUpdateModel;
            User = user;
        }
        public long[] IDs { get; set; }
        public ItemBulkUpdateModel ItemBulkUpdateModel { get; set; }
        public string User { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class BulkUpdateItemsResponse : ResponseModel
    {
        /// <summary>
        /// The outcome flag goes straight to the base, so no per-item result comes back.
        /// </summary>
        public BulkUpdateItemsResponse(bool res)
            : base(res)
        {
        }

        public BulkUpdateItemsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Error path with the exception alone, for callers that have no code.
        /// </summary>
        public BulkUpdateItemsResponse(Exception ex)
            : base(ex)
        { }
    }
}
