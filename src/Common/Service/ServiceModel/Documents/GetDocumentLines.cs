/*
 * Sends a DocumentLinesFilter and receives the matching lines as a DocumentLinesModel array. The
 * filter is stored as passed and has the same type as in GetDocumentLinesCountRequest, so one
 * filter can drive both the list and its count.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the list of document lines that match a filter.
    /// </summary>
    [Serializable]
    public class GetDocumentLinesRequest : IReturn<GetDocumentLinesResponse>
    {
        public GetDocumentLinesRequest(DocumentLinesFilter filter)
        {
            Filter = filter;
        }
        public DocumentLinesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetDocumentLinesResponse : ResponseModel
    {
        /// <summary>
        /// A null array gives false to the base; an empty array still gives true.
        /// </summary>
        public GetDocumentLinesResponse(DocumentLinesModel[] currModels)
            : base(currModels != null)
        {
            DocumentLinesModels = currModels;
        }

        public GetDocumentLinesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DocumentLinesModel[] DocumentLinesModels { get; set; }
    }
}
