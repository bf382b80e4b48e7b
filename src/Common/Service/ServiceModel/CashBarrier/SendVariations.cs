/*
 * Carries seven settings for sending variations and returns only a success flag; the constructor
 * copies each argument into the matching property with no checks.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashBarrier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashBarrier.Request
{
    /// <summary>
    /// Request to send the variations made since a date to the cash registers.
    /// </summary>
    [Serializable]
    public class SendVariationsRequest : IReturn<SendVariationsResponse>
    {
        /// <summary>
        /// Arguments are stored unchecked: Start and Step may be zero or negative, and a null
        /// listId leaves ListID without a value.
        /// </summary>
        public SendVariationsRequest(bool sendRemote, int start, int step, bool sync, DateTime updateDatetime, long? listId, bool fromScheduler)
        {
            SendRemote = sendRemote;
            Start = start;
            Step = step;
            Sync = sync;
            UpdateDatetime = updateDatetime;
            ListID = listId;
            FromScheduler = fromScheduler;
        }
        public bool SendRemote { get; set; }
        public int Start { get; set; }
        public int Step { get; set; }
        public bool Sync { get; set; }
        public DateTime UpdateDatetime { get; set; }
        /// <summary>
        /// Nullable, unlike the other properties.
        /// </summary>
        public long? ListID { get; set; }
        public bool FromScheduler { get; set; }
    }
}

namespace Common.Service.ServiceModel.CashBarrier.Response
{
    [Serializable]
    public class SendVariationsResponse : ResponseModel
    {
        /// <summary>
        /// res goes unchanged to ResponseModel; nothing about the sent variations is returned.
        /// </summary>
        public SendVariationsResponse(bool res)
            : base(res)
        {
        }

        public SendVariationsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
