/*
 * Carries the server configuration model to the service to be created or saved, and returns the
 * resulting model, or an exception and error code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ServerConfig
{
    /// <summary>
    /// Request that carries the server configuration to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateServerConfigRequest : IReturn<AddOrUpdateServerConfigResponse>
    {
        public AddOrUpdateServerConfigRequest(ServerConfigModel model)
        {
            // The model is stored as given; this constructor does no null check.
            ServerConfigModel = model;
        }
        public ServerConfigModel ServerConfigModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdateServerConfigResponse : ResponseModel
    {
        /// <summary>
        /// A null result model sends false to the base and leaves ServerConfigModel null.
        /// </summary>
        public AddOrUpdateServerConfigResponse(ServerConfigModel model)
            : base(model != null)
        {
            ServerConfigModel = model;
        }

        public AddOrUpdateServerConfigResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ServerConfigModel ServerConfigModel { get; set; }
    }
}
