/*
 * Carries one DocumentsModel to be confirmed and returns a DocumentsModel. The response is built
 * either from the resulting model or from an exception and an int code passed straight to
 * ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request that carries one document to be confirmed.
    /// </summary>
    [Serializable]
    public class ConfirmedDocumentRequest : IReturn<ConfirmedDocumentResponse>
    {
        public ConfirmedDocumentRequest(DocumentsModel documentsModel)
        {
            DocumentsModel = documentsModel;
        }
        public DocumentsModel DocumentsModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class ConfirmedDocumentResponse : ResponseModel
    {
        /// <summary>
        /// The value given to the base comes only from currModel being non-null; the model's own
        /// contents are not checked.
        /// </summary>
        public ConfirmedDocumentResponse(DocumentsModel currModel)
            : base(currModel != null)
        {
            DocumentsModel = currModel;
        }

        public ConfirmedDocumentResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DocumentsModel DocumentsModel { get; set; }
    }
}
