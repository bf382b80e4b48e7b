/*
 * Has the same shape as the GetDocument pair, an ID plus WithLine in and one DocumentsModel out.
 * Here, though, ID names the document whose main document is wanted, not the document that comes
 * back.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the main document of the document with the given ID, with or without its lines.
    /// </summary>
    [Serializable]
    public class GetDocumentMainDocumentOfRequest : IReturn<GetDocumentMainDocumentOfResponse>
    {
        public GetDocumentMainDocumentOfRequest(long id, bool withLine)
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
    public class GetDocumentMainDocumentOfResponse : ResponseModel
    {
        /// <summary>
        /// Only a null currModel gives false to the base.
        /// </summary>
        public GetDocumentMainDocumentOfResponse(DocumentsModel currModel)
            : base(currModel != null)
        {
            DocumentsModel = currModel;
        }

        public GetDocumentMainDocumentOfResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DocumentsModel DocumentsModel { get; set; }
    }
}
