/*
 * Sends an item to the service for checking and returns its answer as a ServerMsgModel, or an
 * exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request for the server's verdict on an item before it is saved.
    /// </summary>
    [Serializable]
    public class CheckItemRequest : IReturn<CheckItemResponse>
    {
        public CheckItemRequest(ItemModel itemModel)
        {
            ItemModel = itemModel;
        }
        public ItemModel ItemModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class CheckItemResponse : ResponseModel
    {
        /// <summary>
        /// Only a null message hands false to the base, and any non-null message, whatever it says,
        /// hands true.
        /// </summary>
        public CheckItemResponse(ServerMsgModel serverMsgModel)
            : base(serverMsgModel != null)
        {
            ServerMsgModel = serverMsgModel;
        }

        public CheckItemResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ServerMsgModel ServerMsgModel { get; set; }
    }
}
