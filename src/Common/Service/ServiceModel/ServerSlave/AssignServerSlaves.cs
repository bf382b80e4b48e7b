/*
 * Asks the service to assign entities of one EntityType, given by ID, to the slave servers given
 * by ID; the response holds only the outcome, from a bool or an exception and error code.
 */
using System;
using Common.Enum;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ServerSlave
{
    /// <summary>
    /// Request that assigns the given entities of one type to the given slave servers.
    /// </summary>
    [Serializable]
    public class AssignServerSlavesRequest : IReturn<AssignServerSlavesResponse>
    {
        public AssignServerSlavesRequest(EntityType entityType, long[] entityIds, long[] serverIds)
        {
            // Both ID arrays are stored as given, with no check that they are non-null, non-empty
            // or free of duplicates.
            EntityType = entityType;
            EntityIDs = entityIds;
            ServerIDs = serverIds;
        }
        public EntityType EntityType { get; set; }
        public long[] EntityIDs { get; set; }
        public long[] ServerIDs { get; set; }
    }


    [Serializable]
    public class AssignServerSlavesResponse : ResponseModel
    {
        /// <summary>
        /// The bool goes straight to the base; there is no payload.
        /// </summary>
        public AssignServerSlavesResponse(bool res)
            : base(res)
        {
        }

        public AssignServerSlavesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
