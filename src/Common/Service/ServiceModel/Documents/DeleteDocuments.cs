/*
 * Sends an array of document IDs for deletion and gets back only a bool result or an exception
 * with a code; the response carries no payload of its own.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request that deletes the documents with the given IDs together.
    /// </summary>
    [Serializable]
    public class DeleteDocumentsRequest : IReturn<DeleteDocumentsResponse>
    {
        public DeleteDocumentsRequest(long[] ids)
        {
            IDs = ids;
        }
        public long[] IDs { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class DeleteDocumentsResponse : ResponseModel
    {
        /// <summary>
        /// The bool is passed unchanged to the base, and a single bool covers the whole IDs array,
        /// so no outcome is returned per ID.
        /// </summary>
        public DeleteDocumentsResponse(bool res)
            : base(res)
        {
        }

        public DeleteDocumentsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
