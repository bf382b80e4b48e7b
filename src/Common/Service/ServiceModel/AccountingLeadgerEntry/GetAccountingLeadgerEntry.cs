/*
 * Defines, in one namespace, the request for the accounting ledger entries that match a filter and
 * the response to it. Result is true whenever the server supplies an array, even an empty one, and
 * false for null. Building the response from an exception records the error's message and the
 * given code and leaves the entries null.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.AccountingLeadgerEntry
{
    /// <summary>
    /// Request for the list of accounting ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetAccountingLeadgerEntryRequest : IReturn<GetAccountingLeadgerEntryResponse>
    {
        public GetAccountingLeadgerEntryRequest(AccountingLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public AccountingLeadgerEntryFilter Filter { get; set; }
    }


    [Serializable]
    public class GetAccountingLeadgerEntryResponse : ResponseModel
    {
        public GetAccountingLeadgerEntryResponse(AccountingLeadgerEntryModel[] currModels)
            : base(currModels != null)
        {
            AccountingLeadgerEntryModels = currModels;
        }

        public GetAccountingLeadgerEntryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public AccountingLeadgerEntryModel[] AccountingLeadgerEntryModels { get; set; }
    }
}
