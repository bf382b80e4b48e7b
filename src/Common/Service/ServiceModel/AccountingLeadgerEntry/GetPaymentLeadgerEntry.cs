/*
 * Defines the request for the payment ledger entries that match a filter, and its response. The
 * response's Result mirrors whether the returned array is non-null, so an empty array still counts
 * as success. The exception constructor sets Result false, records the error's message and code,
 * and carries no entries.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.AccountingLeadgerEntry
{
    /// <summary>
    /// Request for the list of payment ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetPaymentLeadgerEntryRequest : IReturn<GetPaymentLeadgerEntryResponse>
    {
        public GetPaymentLeadgerEntryRequest(PaymentsLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public PaymentsLeadgerEntryFilter Filter { get; set; }
    }


    [Serializable]
    public class GetPaymentLeadgerEntryResponse : ResponseModel
    {
        public GetPaymentLeadgerEntryResponse(PaymentsLeadgerEntryModel[] currModels)
            : base(currModels != null)
        {
            PaymentsLeadgerEntryModels = currModels;
        }

        public GetPaymentLeadgerEntryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PaymentsLeadgerEntryModel[] PaymentsLeadgerEntryModels { get; set; }
    }
}
