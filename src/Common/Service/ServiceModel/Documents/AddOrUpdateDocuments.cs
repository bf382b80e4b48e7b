/*
 * Sends a single DocumentsModel to be created or saved and returns a DocumentsModel; the request
 * and response live in separate Request and Response namespaces, linked by the using above.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request that carries one document to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateDocumentsRequest : IReturn<AddOrUpdateDocumentsResponse>
    {
        public AddOrUpdateDocumentsRequest(DocumentsModel documentsModel)
        {
            DocumentsModel = documentsModel;
        }
        public DocumentsModel DocumentsModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class AddOrUpdateDocumentsResponse : ResponseModel
    {
        /// <summary>
        /// The parameter is named currModel; null passes false to ResponseModel and leaves
        /// DocumentsModel null.
        /// </summary>
        public AddOrUpdateDocumentsResponse(DocumentsModel currModel)
            : base(currModel != null)
        {
            DocumentsModel = currModel;
        }

        /// <summary>
        /// DocumentsModel stays null here.
        /// </summary>
        public AddOrUpdateDocumentsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DocumentsModel DocumentsModel { get; set; }
    }
}
