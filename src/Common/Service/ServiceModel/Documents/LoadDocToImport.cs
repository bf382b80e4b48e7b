/*
 * Fetches documents to import as an ImportDocumentModel array from Common.Model.Imports; the
 * request has no properties.
 */
using System;
using Common.Model.Imports;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the documents waiting to be imported.
    /// </summary>
    [Serializable]
    public class LoadDocToImportRequest : IReturn<LoadDocToImportResponse>
    {
        public LoadDocToImportRequest()
        {
        }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class LoadDocToImportResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array gives false to the base.
        /// </summary>
        public LoadDocToImportResponse(ImportDocumentModel[] currModels)
            : base(currModels != null)
        {
            ImportDocumentModels = currModels;
        }

        public LoadDocToImportResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ImportDocumentModel[] ImportDocumentModels { get; set; }
    }
}
