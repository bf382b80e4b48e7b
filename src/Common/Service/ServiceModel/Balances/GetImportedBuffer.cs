/*
 * Carries an ImportModelFilter to the service and returns the matching ImportModel rows; success
 * is judged by whether an array came back.
 */
using System;
using Common.Model.Filter;
using Common.Model.Imports;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request for the list of imported buffer rows that match a filter.
    /// </summary>
    [Serializable]
    public class GetImportedBufferRequest : IReturn<GetImportedBufferResponse>
    {
        public GetImportedBufferRequest(ImportModelFilter filter)
        {
            Filter = filter;
        }
        public ImportModelFilter Filter { get; set; }
    }


    [Serializable]
    public class GetImportedBufferResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array passes false to ResponseModel, so an empty array is a successful reply
        /// with zero rows.
        /// </summary>
        public GetImportedBufferResponse(ImportModel[] importModels)
            : base(importModels != null)
        {
            ImportModels = importModels;
        }

        /// <summary>
        /// On the error path ImportModels stays null, and the exception and code go to
        /// ResponseModel.
        /// </summary>
        public GetImportedBufferResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ImportModel[] ImportModels { get; set; }
    }
}
