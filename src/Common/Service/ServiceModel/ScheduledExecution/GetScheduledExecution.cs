/*
 * Asks the service for one scheduled execution by its ID and returns its model, or an exception
 * with or without an error code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ScheduledExecution
{
    /// <summary>
    /// Request for a single scheduled execution, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetScheduledExecutionRequest : IReturn<GetScheduledExecutionResponse>
    {
        public GetScheduledExecutionRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }


    [Serializable]
    public class GetScheduledExecutionResponse : ResponseModel
    {
        /// <summary>
        /// A null model sends false to the base and leaves Model null.
        /// </summary>
        public GetScheduledExecutionResponse(ScheduledExecutionModel model)
            : base(model != null)
        {
            Model = model;
        }

        /// <summary>
        /// This overload passes only the exception to the base, with no error code.
        /// </summary>
        public GetScheduledExecutionResponse(Exception ex)
            : base(ex)
        { }

        public GetScheduledExecutionResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ScheduledExecutionModel Model { get; set; }
    }
}
