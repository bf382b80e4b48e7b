/*
 * Carries a slave server filter to the service and brings back how many match, or the exception
 * and error code.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ServerSlave
{
    /// <summary>
    /// Request for the number of slave servers that match a filter.
    /// </summary>
    [Serializable]
    public class GetServerSlavesCountRequest : IReturn<GetServerSlavesCountResponse>
    {
        public GetServerSlavesCountRequest(ServerSlaveFilter filter)
        {
            Filter = filter;
        }
        public ServerSlaveFilter Filter { get; set; }
    }


    [Serializable]
    public class GetServerSlavesCountResponse : ResponseModel
    {
        /// <summary>
        /// The base gets false only when no count was given.
        /// </summary>
        public GetServerSlavesCountResponse(int? count)
            : base(count.HasValue)
        {
            // A null count becomes 0 here, so Count 0 alone cannot tell zero matches from a
            // missing result.
            Count = count.GetValueOrDefault();
        }

        public GetServerSlavesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
