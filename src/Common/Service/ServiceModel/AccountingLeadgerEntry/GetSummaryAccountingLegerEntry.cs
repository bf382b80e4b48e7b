/*
 * Defines the request for a summary of the accounting ledger entries that match a filter, and its
 * response; the summary holds a count and a total. The response succeeds when a summary object is
 * supplied and fails when it is null. Built from an exception, it carries the error's message and
 * code and no summary.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.AccountingLeadgerEntry
{
    /// <summary>
    /// Request for the summary of the accounting ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetSummaryAccountingLegerEntryRequest : IReturn<GetSummaryAccountingLegerEntryResponse>
    {
        public GetSummaryAccountingLegerEntryRequest(AccountingLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public AccountingLeadgerEntryFilter Filter { get; set; }
    }


    [Serializable]
    public class GetSummaryAccountingLegerEntryResponse : ResponseModel
    {
        public GetSummaryAccountingLegerEntryResponse(SummaryModel currModel)
            : base(currModel != null)
        {
            SummaryModel = currModel;
        }

        public GetSummaryAccountingLegerEntryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SummaryModel SummaryModel { get; set; }
    }
}
