/*
 * Sends whole slave server models, not just their IDs, for deletion together, and returns only the
 * outcome as a bool or an exception and error code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ServerSlave
{
    /// <summary>
    /// Request that carries the slave servers to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteServerSlavesRequest : IReturn<DeleteServerSlavesResponse>
    {
        public DeleteServerSlavesRequest(ServerSlaveModel[] models)
        {
            // The array is stored as given, with no check for null or empty input.
            ServerSlaveModels = models;
        }
        public ServerSlaveModel[] ServerSlaveModels { get; set; }
    }


    [Serializable]
    public class DeleteServerSlavesResponse : ResponseModel
    {
        public DeleteServerSlavesResponse(bool res)
            : base(res)
        {
        }

        public DeleteServerSlavesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
