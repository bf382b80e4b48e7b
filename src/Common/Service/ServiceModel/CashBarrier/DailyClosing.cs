/*
 * Triggers an action that needs no input: the request has no properties, and the response carries
 * only the flag passed to ResponseModel.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashBarrier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashBarrier.Request
{
    /// <summary>
    /// Request for the daily closing of the cash registers.
    /// </summary>
    [Serializable]
    public class DailyClosingRequest : IReturn<DailyClosingResponse>
    {
        public DailyClosingRequest()
        {
        }
    }
}

namespace Common.Service.ServiceModel.CashBarrier.Response
{
    [Serializable]
    public class DailyClosingResponse : ResponseModel
    {
        /// <summary>
        /// res goes unchanged to ResponseModel; no closing totals are returned.
        /// </summary>
        public DailyClosingResponse(bool res)
            : base(res)
        {
        }

        public DailyClosingResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
