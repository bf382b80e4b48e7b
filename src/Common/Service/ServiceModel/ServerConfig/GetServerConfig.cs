/*
 * Asks the service for the server configuration; the request has no fields, and the response holds
 * the config model, or an exception and error code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ServerConfig
{
    /// <summary>
    /// Request for the configuration of the server.
    /// </summary>
    [Serializable]
    public class GetServerConfigRequest : IReturn<GetServerConfigResponse>
    {
    }


    [Serializable]
    public class GetServerConfigResponse : ResponseModel
    {
        /// <summary>
        /// A null model sends false to the base and leaves ServerConfigModel null.
        /// </summary>
        public GetServerConfigResponse(ServerConfigModel model)
            : base(model != null)
        {
            ServerConfigModel = model;
        }

        public GetServerConfigResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ServerConfigModel ServerConfigModel { get; set; }
    }
}
