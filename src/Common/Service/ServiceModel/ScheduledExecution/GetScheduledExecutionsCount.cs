/*
 * Carries a scheduled execution filter to the service and brings back how many match, or the
 * exception and error code.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ScheduledExecution
{
    /// <summary>
    /// Request for the number of scheduled executions that match a filter.
    /// </summary>
    [Serializable]
    public class GetScheduledExecutionsCountRequest : IReturn<GetScheduledExecutionsCountResponse>
    {
        public GetScheduledExecutionsCountRequest(ScheduledExecutionFilter filter)
        {
            Filter = filter;
        }
        public ScheduledExecutionFilter Filter { get; set; }
    }


    [Serializable]
    public class GetScheduledExecutionsCountResponse : ResponseModel
    {
        /// <summary>
        /// The base gets false only when no count was given.
        /// </summary>
        public GetScheduledExecutionsCountResponse(int? count)
            : base(count.HasValue)
        {
            // A null count becomes 0 here, so Count 0 alone cannot tell zero matches from a
            // missing result.
            Count = count.GetValueOrDefault();
        }

        public GetScheduledExecutionsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
