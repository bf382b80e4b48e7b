/*
 * Lists documents for a DocumentsFilter and returns a DocumentsModel array.
 * GetDocumentsCountRequest and the summary requests take the same filter type.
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
    /// Request for the list of documents that match a filter.
    /// </summary>
    [Serializable]
    public class GetDocumentsRequest : IReturn<GetDocumentsResponse>
    {
        public GetDocumentsRequest(DocumentsFilter filter)
        {
            Filter = filter;
        }
        public DocumentsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetDocumentsResponse : ResponseModel
    {
        /// <summary>
        /// A null array gives false to the base; any other array, empty or not, gives true.
        /// </summary>
        public GetDocumentsResponse(DocumentsModel[] currModels)
            : base(currModels != null)
        {
            DocumentsModels = currModels;
        }

        public GetDocumentsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DocumentsModel[] DocumentsModels { get; set; }
    }
}
