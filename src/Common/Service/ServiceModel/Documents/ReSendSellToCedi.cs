/*
 * Sends one sale document ID and returns only a bool result or an exception with a code.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request that sends the sale document with the given ID to the CEDI again.
    /// </summary>
    [Serializable]
    public class ReSendSellToCediRequest : IReturn<ReSendSellToCediResponse>
    {
        public ReSendSellToCediRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class ReSendSellToCediResponse : ResponseModel
    {
        /// <summary>
        /// res goes straight to the base; the response has no other properties.
        /// </summary>
        public ReSendSellToCediResponse(bool res)
            : base(res)
        {
        }

        public ReSendSellToCediResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
