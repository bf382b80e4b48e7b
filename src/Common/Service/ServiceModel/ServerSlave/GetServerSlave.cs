/*
 * Asks the service for one slave server by its ID and returns its model, or an exception and error
 * code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ServerSlave
{
    /// <summary>
    /// Request for a single slave server, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetServerSlaveRequest : IReturn<GetServerSlaveResponse>
    {
        public GetServerSlaveRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }


    [Serializable]
    public class GetServerSlaveResponse : ResponseModel
    {
        /// <summary>
        /// A null model sends false to the base and leaves ServerSlaveModel null.
        /// </summary>
        public GetServerSlaveResponse(ServerSlaveModel model)
            : base(model != null)
        {
            ServerSlaveModel = model;
        }

        public GetServerSlaveResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ServerSlaveModel ServerSlaveModel { get; set; }
    }
}
