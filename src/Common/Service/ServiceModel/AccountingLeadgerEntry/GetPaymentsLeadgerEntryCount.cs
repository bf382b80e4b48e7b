/*
 * Defines the request for counting the payment ledger entries that match a filter, and its
 * response. A supplied count, zero included, sets Result true. A null count sets Result false and
 * leaves Count at 0, as the exception constructor also does, so callers must read Result before
 * trusting a zero.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.AccountingLeadgerEntry
{
    /// <summary>
    /// Request for the number of payment ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetPaymentsLeadgerEntryCountRequest : IReturn<GetPaymentsLeadgerEntryCountResponse>
    {
        public GetPaymentsLeadgerEntryCountRequest(PaymentsLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public PaymentsLeadgerEntryFilter Filter { get; set; }
    }


    [Serializable]
    public class GetPaymentsLeadgerEntryCountResponse : ResponseModel
    {
        public GetPaymentsLeadgerEntryCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetPaymentsLeadgerEntryCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
