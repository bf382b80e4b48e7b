/*
 * Defines the request for counting the accounting ledger entries that match a filter, and its
 * response. A null count yields Result false with Count 0. Any value, 0 included, yields Result
 * true, so Result, not Count, is what tells a failure apart from an empty match.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.AccountingLeadgerEntry
{
    /// <summary>
    /// Request for the number of accounting ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetAccountingLeadgerEntryCountRequest : IReturn<GetAccountingLeadgerEntryCountResponse>
    {
        public GetAccountingLeadgerEntryCountRequest(AccountingLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public AccountingLeadgerEntryFilter Filter { get; set; }
    }


    [Serializable]
    public class GetAccountingLeadgerEntryCountResponse : ResponseModel
    {
        public GetAccountingLeadgerEntryCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetAccountingLeadgerEntryCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
