/*
 * Counts document lines for a DocumentLinesFilter and returns an int Count instead of the lines
 * themselves.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the number of document lines that match a filter.
    /// </summary>
    [Serializable]
    public class GetDocumentLinesCountRequest : IReturn<GetDocumentLinesCountResponse>
    {
        public GetDocumentLinesCountRequest(DocumentLinesFilter filter)
        {
            Filter = filter;
        }
        public DocumentLinesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetDocumentLinesCountResponse : ResponseModel
    {
        /// <summary>
        /// count.HasValue becomes the base flag and GetValueOrDefault fills Count. A null count
        /// gives false with Count 0, and 12 gives true with Count 12. Count alone cannot tell a
        /// null from a real zero.
        /// </summary>
        public GetDocumentLinesCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetDocumentLinesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
