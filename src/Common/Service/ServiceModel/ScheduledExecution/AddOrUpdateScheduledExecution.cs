/*
 * Carries one scheduled execution model to the service to be created or saved, and returns the
 * resulting model, or an exception and error code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ScheduledExecution
{
    /// <summary>
    /// Request that carries one scheduled execution to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateScheduledExecutionRequest : IReturn<AddOrUpdateScheduledExecutionResponse>
    {
        public AddOrUpdateScheduledExecutionRequest(ScheduledExecutionModel model)
        {
            ScheduledExecutionModel = model;
        }
        public ScheduledExecutionModel ScheduledExecutionModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdateScheduledExecutionResponse : ResponseModel
    {
        /// <summary>
        /// The result is exposed as Model, unlike the request's ScheduledExecutionModel property,
        /// and a null result sends false to the base.
        /// </summary>
        public AddOrUpdateScheduledExecutionResponse(ScheduledExecutionModel model)
            : base(model != null)
        {
            Model = model;
        }

        /// <summary>
        /// On the error path Model stays null.
        /// </summary>
        public AddOrUpdateScheduledExecutionResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ScheduledExecutionModel Model { get; set; }
    }
}
