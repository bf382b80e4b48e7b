/*
 * Sends document IDs and a User name and gets back one bool for the whole batch, or an exception
 * with a code.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request that reverts the documents with the given IDs, on behalf of a user.
    /// </summary>
    [Serializable]
    public class RevertDocumentsRequest : IReturn<RevertDocumentsResponse>
    {
        /// <summary>
        /// ids and user are stored as passed, with no check for null, empty or repeated IDs.
        /// </summary>
        public RevertDocumentsRequest(long[] ids, string user)
        {
            IDs = ids;
            User = user;
        }
        public long[] IDs { get; set; }
        public string User { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class RevertDocumentsResponse : ResponseModel
    {
        public RevertDocumentsResponse(bool res)
            : base(res)
        {
        }

        public RevertDocumentsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
