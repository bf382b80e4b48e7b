/*
 * Sends a single DateTime to the service and returns only the flag passed to ResponseModel.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashBarrier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashBarrier.Request
{
    /// <summary>
    /// Request to import again the sales of one day.
    /// </summary>
    [Serializable]
    public class ReImportDailySellRequest : IReturn<ReImportDailySellResponse>
    {
        /// <summary>
        /// The whole DateTime is stored, time part and Kind included; nothing here cuts it down to
        /// a date.
        /// </summary>
        public ReImportDailySellRequest(DateTime date)
        {
            Date = date;
        }
        public DateTime Date { get; set; }
    }
}

namespace Common.Service.ServiceModel.CashBarrier.Response
{
    [Serializable]
    public class ReImportDailySellResponse : ResponseModel
    {
        /// <summary>
        /// No imported totals come back; res is the only result.
        /// </summary>
        public ReImportDailySellResponse(bool res)
            : base(res)
        {
        }

        public ReImportDailySellResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
