/*
 * Defines the request for a summary of the payment ledger entries that match a filter, and its
 * response; the summary holds a count and a total. Result is true only when a non-null summary is
 * supplied. The exception constructor sets Result false and records the error's message and code.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.AccountingLeadgerEntry
{
    /// <summary>
    /// Request for the summary of the payment ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetSummaryPaymentsLegerEntryRequest : IReturn<GetSummaryPaymentsLegerEntryResponse>
    {
        public GetSummaryPaymentsLegerEntryRequest(PaymentsLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public PaymentsLeadgerEntryFilter Filter { get; set; }
    }


    [Serializable]
    public class GetSummaryPaymentsLegerEntryResponse : ResponseModel
    {
        public GetSummaryPaymentsLegerEntryResponse(SummaryModel currModel)
            : base(currModel != null)
        {
            SummaryModel = currModel;
        }

        public GetSummaryPaymentsLegerEntryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SummaryModel SummaryModel { get; set; }
    }
}
