/*
 * Defines a request that names a numeration either by a full NumerationsModel or by its
 * NumerationType, together with an Increment switch. The response returns the resulting
 * NumerationsModel. Each of the two constructors fills exactly one of the two selectors and leaves
 * the other unset.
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
    /// Request for the code of a numeration, named by model or by type, and whether to advance it.
    /// </summary>
    [Serializable]
    public class TakeNumerationRequest : IReturn<TakeNumerationResponse>
    {
        /// <summary>
        /// Leaves NumerationType null. Because that property is nullable, a reader can tell that no
        /// type was given.
        /// </summary>
        public TakeNumerationRequest(NumerationsModel numerationsModel, bool increment)
        {
            NumerationsModel = numerationsModel;
            Increment = increment;
        }

        /// <summary>
        /// Leaves NumerationsModel null; the selector in use can be checked through
        /// NumerationType.HasValue.
        /// </summary>
        public TakeNumerationRequest(NumerationType numerationType, bool increment)
        {
            NumerationType = numerationType;
            Increment = increment;
        }
        public NumerationsModel NumerationsModel { get; set; }
        public NumerationType? NumerationType { get; set; }
        public bool Increment { get; set; }
    }
}

namespace Common.Service.ServiceModel.Numerations.Response
{
    [Serializable]
    public class TakeNumerationResponse : ResponseModel
    {
        /// <summary>
        /// A null model sets the success flag false and leaves NumerationsModel null.
        /// </summary>
        public TakeNumerationResponse(NumerationsModel numerationsModel)
            : base(numerationsModel != null)
        {
            NumerationsModel = numerationsModel;
        }

        public TakeNumerationResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public NumerationsModel NumerationsModel { get; set; }
    }
}
