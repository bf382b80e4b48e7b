/*
 * Sends a slave server filter to the service and returns the matching models as an array, or an
 * exception and error code.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ServerSlave
{
    /// <summary>
    /// Request for the list of slave servers that match a filter.
    /// </summary>
    [Serializable]
    public class GetServerSlavesRequest : IReturn<GetServerSlavesResponse>
    {
        public GetServerSlavesRequest(ServerSlaveFilter filter)
        {
            Filter = filter;
        }
        public ServerSlaveFilter Filter { get; set; }
    }


    [Serializable]
    public class GetServerSlavesResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array sends false to the base; an empty array still sends true, so zero
        /// matches differ from no result.
        /// </summary>
        public GetServerSlavesResponse(ServerSlaveModel[] models)
            : base(models != null)
        {
            ServerSlaveModels = models;
        }

        /// <summary>
        /// The error path leaves the array null.
        /// </summary>
        public GetServerSlavesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ServerSlaveModel[] ServerSlaveModels { get; set; }
    }
}
