/*
 * Defines the create-or-save exchange for one numeration. The request sits in the Request
 * namespace and its response in the Response namespace of this same file. The response carries the
 * resulting NumerationsModel, or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Numerations.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Numerations.Request
{
    /// <summary>
    /// Request that carries one numeration to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateNumerationRequest : IReturn<AddOrUpdateNumerationResponse>
    {
        /// <summary>
        /// Stores the model as given without checks, so a null model is accepted here.
        /// </summary>
        public AddOrUpdateNumerationRequest(NumerationsModel numerationsModel)
        {
            NumerationsModel = numerationsModel;
        }
        public NumerationsModel NumerationsModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Numerations.Response
{
    [Serializable]
    public class AddOrUpdateNumerationResponse : ResponseModel
    {
        /// <summary>
        /// The success flag is true only for a non-null model, so a null return reads as failure
        /// even when no exception was raised.
        /// </summary>
        public AddOrUpdateNumerationResponse(NumerationsModel numerationsModel)
            : base(numerationsModel != null)
        {
            NumerationsModel = numerationsModel;
        }

        public AddOrUpdateNumerationResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public NumerationsModel NumerationsModel { get; set; }
    }
}
