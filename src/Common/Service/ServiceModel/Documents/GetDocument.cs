/*
 * Fetches one document by its long ID and returns a single DocumentsModel, or an exception and a
 * code. The WithLine bool travels alongside the ID unchanged.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for a single document, looked up by its ID, with or without its lines.
    /// </summary>
    [Serializable]
    public class GetDocumentRequest : IReturn<GetDocumentResponse>
    {
        public GetDocumentRequest(long id, bool withLine)
        {
            ID = id;
            WithLine = withLine;
        }
        public long ID { get; set; }
        public bool WithLine { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetDocumentResponse : ResponseModel
    {
        /// <summary>
        /// A null currModel gives false to the base and leaves DocumentsModel null, so check for
        /// null before dereferencing it.
        /// </summary>
        public GetDocumentResponse(DocumentsModel currModel)
            : base(currModel != null)
        {
            DocumentsModel = currModel;
        }

        public GetDocumentResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DocumentsModel DocumentsModel { get; set; }
    }
}
