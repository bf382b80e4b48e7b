/*
 * Carries one slave server model to the service to be created or saved, and returns the resulting
 * model, or an exception and error code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ServerSlave
{
    /// <summary>
    /// Request that carries one slave server to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateServerSlaveRequest : IReturn<AddOrUpdateServerSlaveResponse>
    {
        public AddOrUpdateServerSlaveRequest(ServerSlaveModel model)
        {
            ServerSlaveModel = model;
        }
        public ServerSlaveModel ServerSlaveModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdateServerSlaveResponse : ResponseModel
    {
        /// <summary>
        /// A null result model sends false to the base and leaves ServerSlaveModel null.
        /// </summary>
        public AddOrUpdateServerSlaveResponse(ServerSlaveModel model)
            : base(model != null)
        {
            ServerSlaveModel = model;
        }

        /// <summary>
        /// On the error path ServerSlaveModel stays null.
        /// </summary>
        public AddOrUpdateServerSlaveResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ServerSlaveModel ServerSlaveModel { get; set; }
    }
}
