/*
 * Defines the bulk delete for numerations. The request holds an array of NumerationsModel. The
 * reply type, DeleteNumerationResponse, reports only a success flag, or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Numerations.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Numerations.Request
{
    /// <summary>
    /// Request that carries the numerations to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteNumerationsRequest : IReturn<DeleteNumerationResponse>
    {
        /// <summary>
        /// The array is stored as given; null, empty or duplicate entries are not checked here.
        /// </summary>
        public DeleteNumerationsRequest(NumerationsModel[] numerationsModels)
        {
            NumerationsModels = numerationsModels;
        }
        public NumerationsModel[] NumerationsModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Numerations.Response
{
    [Serializable]
    public class DeleteNumerationResponse : ResponseModel
    {
        /// <summary>
        /// The boolean is forwarded to the base type unchanged, and no model or count of removed
        /// items is returned.
        /// </summary>
        public DeleteNumerationResponse(bool res)
            : base(res)
        {
        }

        public DeleteNumerationResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
