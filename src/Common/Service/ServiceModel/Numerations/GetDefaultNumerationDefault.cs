/*
 * Defines a lookup that takes a NumerationType plus an OnlyDefault switch and returns one
 * NumerationsModel rather than a list. The response signals failure in two ways: through the
 * exception constructor with a code, or through a null model that sets the success flag false.
 */
using System;
using Common.Enum;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Numerations.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Numerations.Request
{
    /// <summary>
    /// Request for the numeration of a type, limited to the default one when asked.
    /// </summary>
    [Serializable]
    public class GetDefaultNumerationDefaultRequest : IReturn<GetDefaultNumerationDefaultResponse>
    {
        /// <summary>
        /// Its only constructor requires both values, so there is no way to build the request with
        /// either left at a chosen default. The setters still allow changes afterwards.
        /// </summary>
        public GetDefaultNumerationDefaultRequest(NumerationType numerationType, bool onlyDefault)
        {
            NumerationType = numerationType;
            OnlyDefault = onlyDefault;
        }
        public NumerationType NumerationType { get; set; }
        public bool OnlyDefault { get; set; }
    }
}

namespace Common.Service.ServiceModel.Numerations.Response
{
    [Serializable]
    public class GetDefaultNumerationDefaultResponse : ResponseModel
    {
        /// <summary>
        /// A null model sets the success flag false. Only the exception constructor also carries a
        /// code, so a null result and a thrown error can be told apart by that code.
        /// </summary>
        public GetDefaultNumerationDefaultResponse(NumerationsModel numerationsModel)
            : base(numerationsModel != null)
        {
            NumerationsModel = numerationsModel;
        }

        public GetDefaultNumerationDefaultResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public NumerationsModel NumerationsModel { get; set; }
    }
}
