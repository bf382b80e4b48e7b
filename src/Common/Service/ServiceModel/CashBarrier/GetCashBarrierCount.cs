/*
 * Counts the CashBarrierModel entries that match a CashBarrierFilter, the same filter type that
 * GetCashBarrierRequest uses.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashBarrier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashBarrier.Request
{
    /// <summary>
    /// Request for the number of cash registers that match a filter.
    /// </summary>
    [Serializable]
    public class GetCashBarrierCountRequest : IReturn<GetCashBarrierCountResponse>
    {
        public GetCashBarrierCountRequest(CashBarrierFilter filter)
        {
            Filter = filter;
        }
        public CashBarrierFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.CashBarrier.Response
{
    [Serializable]
    public class GetCashBarrierCountResponse : ResponseModel
    {
        /// <summary>
        /// HasValue sets the ResponseModel flag and GetValueOrDefault fills Count; for example,
        /// null gives false and 0, and 4 gives true and 4, so a 0 means something only when the
        /// flag is set.
        /// </summary>
        public GetCashBarrierCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetCashBarrierCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
