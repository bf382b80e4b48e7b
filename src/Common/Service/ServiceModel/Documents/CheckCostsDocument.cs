/*
 * Sends one DocumentsModel for a cost check and gets a DocumentsModel back in the response, or an
 * exception and an int code from the second response constructor.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request that carries one document whose costs the server checks.
    /// </summary>
    [Serializable]
    public class CheckCostsDocumentRequest : IReturn<CheckCostsDocumentResponse>
    {
        public CheckCostsDocumentRequest(DocumentsModel documentsModel)
        {
            DocumentsModel = documentsModel;
        }
        public DocumentsModel DocumentsModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class CheckCostsDocumentResponse : ResponseModel
    {
        /// <summary>
        /// The base receives currModel != null, so a null model yields false with DocumentsModel
        /// left null. Any non-null model yields true, whatever it contains.
        /// </summary>
        public CheckCostsDocumentResponse(DocumentsModel currModel)
            : base(currModel != null)
        {
            DocumentsModel = currModel;
        }

        public CheckCostsDocumentResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DocumentsModel DocumentsModel { get; set; }
    }
}
