using System;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Events
{
    /// <summary>
    /// Request that carries the IDs of the events to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteEventsRequest : IReturn<DeleteEventsResponse>
    {
        public DeleteEventsRequest(long[] ids)
        {
            IDs = ids;
        }
        public long[] IDs { get; set; }
    }


    [Serializable]
    public class DeleteEventsResponse : ResponseModel
    {
        public DeleteEventsResponse(bool res)
            : base(res)
        {
        }

        public DeleteEventsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
