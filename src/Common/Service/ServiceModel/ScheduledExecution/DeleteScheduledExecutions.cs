/*
 * Sends whole scheduled execution models, not just their IDs, for deletion, and returns only the
 * outcome as a bool or an exception.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ScheduledExecution
{
    /// <summary>
    /// Request that carries the scheduled executions to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteScheduledExecutionsRequest : IReturn<DeleteScheduledExecutionsResponse>
    {
        public DeleteScheduledExecutionsRequest(ScheduledExecutionModel[] models)
        {
            ScheduledExecutionModels = models;
        }
        public ScheduledExecutionModel[] ScheduledExecutionModels { get; set; }
    }


    [Serializable]
    public class DeleteScheduledExecutionsResponse : ResponseModel
    {
        /// <summary>
        /// The bool goes straight to the base; the response has no payload.
        /// </summary>
        public DeleteScheduledExecutionsResponse(bool res)
            : base(res)
        {
        }

        /// <summary>
        /// This overload passes only the exception to the base, with no error code, beside the one
        /// that takes a code.
        /// </summary>
        public DeleteScheduledExecutionsResponse(Exception ex)
            : base(ex)
        { }

        public DeleteScheduledExecutionsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
