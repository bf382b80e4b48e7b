using System;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Groups
{
    /// <summary>
    /// Request that carries the IDs of the groups to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteGroupsRequest : IReturn<DeleteGroupsResponse>
    {
        public DeleteGroupsRequest(long[] ids)
        {
            IDs = ids;
        }
        public long[] IDs { get; set; }
    }


    [Serializable]
    public class DeleteGroupsResponse : ResponseModel
    {
        public DeleteGroupsResponse(bool res)
            : base(res)
        {
        }

        public DeleteGroupsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
