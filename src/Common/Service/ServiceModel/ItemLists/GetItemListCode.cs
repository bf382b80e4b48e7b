/*
 * Asks the service for a new item list code, and the request carries no data at all.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemLists.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemLists.Request
{
    /// <summary>
    /// Request for a new item list code.
    /// </summary>
    [Serializable]
    public class GetItemListCodeRequest : IReturn<GetItemListCodeResponse>
    {
        /// <summary>
        /// Empty on purpose, since the request type alone names the call.
        /// </summary>
        public GetItemListCodeRequest()
        {
        }
    }
}

namespace Common.Service.ServiceModel.ItemLists.Response
{
    [Serializable]
    public class GetItemListCodeResponse : ResponseModel
    {
        /// <summary>
        /// Only null hands false, so an empty string still counts as a code and hands true.
        /// </summary>
        public GetItemListCodeResponse(string itemListCode)
            : base(itemListCode != null)
        {
            ItemListCode = itemListCode;
        }

        public GetItemListCodeResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public string ItemListCode { get; set; }
    }
}
