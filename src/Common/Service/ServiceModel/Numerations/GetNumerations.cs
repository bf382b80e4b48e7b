/*
 * Defines the filtered list query for numerations. The request holds a NumerationsFilter, the same
 * filter type the count query in this namespace takes. The response returns the matching
 * NumerationsModel array, or an exception and code.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Numerations.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Numerations.Request
{
    /// <summary>
    /// Request for the list of numerations that match a filter.
    /// </summary>
    [Serializable]
    public class GetNumerationsRequest : IReturn<GetNumerationsResponse>
    {
        public GetNumerationsRequest(NumerationsFilter filter)
        {
            Filter = filter;
        }
        public NumerationsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Numerations.Response
{
    [Serializable]
    public class GetNumerationsResponse : ResponseModel
    {
        /// <summary>
        /// A non-null array sets the success flag true, even an empty one with no matches; only
        /// null sets it false.
        /// </summary>
        public GetNumerationsResponse(NumerationsModel[] numerationsModels)
            : base(numerationsModels != null)
        {
            NumerationsModels = numerationsModels;
        }

        public GetNumerationsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public NumerationsModel[] NumerationsModels { get; set; }
    }
}
