/*
 * Sends item IDs for deletion in one call and gets back an outcome flag, or an exception with a
 * code.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request that carries the IDs of the items to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteItemsRequest : IReturn<DeleteItemsResponse>
    {
        public DeleteItemsRequest(long[] ids)
        {
            IDs = ids;
        }
        public long[] IDs { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class DeleteItemsResponse : ResponseModel
    {
        /// <summary>
        /// The flag passes straight to the base, and no deleted items are returned.
        /// </summary>
        public DeleteItemsResponse(bool res)
            : base(res)
        {
        }

        public DeleteItemsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
