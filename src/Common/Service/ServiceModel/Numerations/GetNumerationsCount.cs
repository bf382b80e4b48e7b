/*
 * Defines the count query for numerations. It takes the same NumerationsFilter type as the list
 * query, so one filter object can drive both a result list and its total.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Numerations.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Numerations.Request
{
    /// <summary>
    /// Request for the number of numerations that match a filter.
    /// </summary>
    [Serializable]
    public class GetNumerationsCountRequest : IReturn<GetNumerationsCountResponse>
    {
        public GetNumerationsCountRequest(NumerationsFilter filter)
        {
            Filter = filter;
        }
        public NumerationsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Numerations.Response
{
    [Serializable]
    public class GetNumerationsCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives flag false and Count 0, while 12 gives true and 12. A real 0 gives
        /// true and 0, so check the flag rather than Count to detect failure.
        /// </summary>
        public GetNumerationsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetNumerationsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
