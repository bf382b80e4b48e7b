/*
 * Sends an ImportModelFilter and returns ImportDocumentModel entries, not the ImportModel rows
 * that GetImportedBufferRequest returns for the same filter type.
 */
using System;
using Common.Model.Filter;
using Common.Model.Imports;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request for the distinct imported documents among the buffer rows that match a filter.
    /// </summary>
    [Serializable]
    public class GetImportedBufferDistinctRequest : IReturn<GetImportedBufferDistinctResponse>
    {
        public GetImportedBufferDistinctRequest(ImportModelFilter filter)
        {
            Filter = filter;
        }
        public ImportModelFilter Filter { get; set; }
    }


    [Serializable]
    public class GetImportedBufferDistinctResponse : ResponseModel
    {
        /// <summary>
        /// The parameter is named importModels but holds ImportDocumentModel values; null passes
        /// false to ResponseModel, while an empty array passes true.
        /// </summary>
        public GetImportedBufferDistinctResponse(ImportDocumentModel[] importModels)
            : base(importModels != null)
        {
            ImportModels = importModels;
        }

        public GetImportedBufferDistinctResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Null after the exception constructor, which never sets it.
        /// </summary>
        public ImportDocumentModel[] ImportModels { get; set; }
    }
}
