/*
 * Sends a CashBarrierFilter and returns the matching CashBarrierModel array; the pair is split
 * across the Request and Response namespaces and joined by the using that IReturn relies on.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashBarrier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashBarrier.Request
{
    /// <summary>
    /// Request for the list of cash registers that match a filter.
    /// </summary>
    [Serializable]
    public class GetCashBarrierRequest : IReturn<GetCashBarrierResponse>
    {
        public GetCashBarrierRequest(CashBarrierFilter filter)
        {
            Filter = filter;
        }
        public CashBarrierFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.CashBarrier.Response
{
    [Serializable]
    public class GetCashBarrierResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array passes false; an empty array is a successful reply with no entries.
        /// </summary>
        public GetCashBarrierResponse(CashBarrierModel[] cashBarrierModels)
            : base(cashBarrierModels != null)
        {
            CashBarrierModels = cashBarrierModels;
        }

        /// <summary>
        /// Leaves the array null.
        /// </summary>
        public GetCashBarrierResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public CashBarrierModel[] CashBarrierModels { get; set; }
    }
}
