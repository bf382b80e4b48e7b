/*
 * Sends an array of ImportModel rows to be saved and gets back only a success flag; no rows are
 * echoed in the response.
 */
using System;
using Common.Model.Imports;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request that carries the imported buffer rows to be saved together.
    /// </summary>
    [Serializable]
    public class UpdateImportedBufferRequest : IReturn<UpdateImportedBufferResponse>
    {
        /// <summary>
        /// The array is stored as given; null or empty is not rejected here.
        /// </summary>
        public UpdateImportedBufferRequest(ImportModel[] importModels)
        {
            ImportModels = importModels;
        }
        public ImportModel[] ImportModels { get; set; }
    }


    [Serializable]
    public class UpdateImportedBufferResponse : ResponseModel
    {
        /// <summary>
        /// Passes res unchanged to ResponseModel.
        /// </summary>
        public UpdateImportedBufferResponse(bool res)
            : base(res)
        {
        }

        public UpdateImportedBufferResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
