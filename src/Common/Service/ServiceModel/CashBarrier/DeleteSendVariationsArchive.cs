/*
 * Sends one DateTime to the service and returns only a success flag; the request holds no other
 * criteria.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashBarrier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashBarrier.Request
{
    /// <summary>
    /// Request to delete the archive of the variations sent, up to a date.
    /// </summary>
    [Serializable]
    public class DeleteSendVariationsArchiveRequest : IReturn<DeleteSendVariationsArchiveResponse>
    {
        /// <summary>
        /// DateTime is a value type, so the date cannot be null; default(DateTime) and any Kind are
        /// accepted as they are.
        /// </summary>
        public DeleteSendVariationsArchiveRequest(DateTime updateDatetime)
        {
            UpdateDatetime = updateDatetime;
        }
        public DateTime UpdateDatetime { get; set; }
    }
}

namespace Common.Service.ServiceModel.CashBarrier.Response
{
    [Serializable]
    public class DeleteSendVariationsArchiveResponse : ResponseModel
    {
        /// <summary>
        /// res is handed unchanged to ResponseModel.
        /// </summary>
        public DeleteSendVariationsArchiveResponse(bool res)
            : base(res)
        {
        }

        public DeleteSendVariationsArchiveResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
