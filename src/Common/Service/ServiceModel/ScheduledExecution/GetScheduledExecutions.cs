/*
 * Sends a scheduled execution filter to the service and returns the matching models as an array,
 * or an exception and error code.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ScheduledExecution
{
    /// <summary>
    /// Request for the list of scheduled executions that match a filter.
    /// </summary>
    [Serializable]
    public class GetScheduledExecutionsRequest : IReturn<GetScheduledExecutionsResponse>
    {
        public GetScheduledExecutionsRequest(ScheduledExecutionFilter filter)
        {
            Filter = filter;
        }
        public ScheduledExecutionFilter Filter { get; set; }
    }


    [Serializable]
    public class GetScheduledExecutionsResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array sends false to the base; an empty array still sends true, so zero
        /// matches differ from no result.
        /// </summary>
        public GetScheduledExecutionsResponse(ScheduledExecutionModel[] models)
            : base(models != null)
        {
            Models = models;
        }

        /// <summary>
        /// The error path leaves Models null.
        /// </summary>
        public GetScheduledExecutionsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ScheduledExecutionModel[] Models { get; set; }
    }
}
