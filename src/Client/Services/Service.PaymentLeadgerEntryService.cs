/*
 * Client calls for payment ledger entries, all driven by a PaymentsLeadgerEntryFilter: one fetches
 * the matching entries, one counts them and one asks for a summary. Each posts a single request
 * through _service.EncryptedClient. On any exception it logs and returns null or 0.
 */
using System;
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.AccountingLeadgerEntry;
using ServiceStack;

namespace Client.Services
{
    public partial class Service
    {
        #region [Payment Leadger Entry]

        public GetPaymentLeadgerEntryResponse GetPaymentLeadgerEntry(PaymentsLeadgerEntryFilter filter)
        {
            try
            {
                GetPaymentLeadgerEntryResponse res = _service.EncryptedClient.Post<GetPaymentLeadgerEntryResponse>(new GetPaymentLeadgerEntryRequest(filter));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetPaymentLeadgerEntry));
                return null;
            }
        }
        /// <summary>
        /// Uses the plural GetPaymentsLeadgerEntryCount request and response types. A 0 result can
        /// also mean the call failed.
        /// </summary>
        public int GetPaymentLeadgerEntryCount(PaymentsLeadgerEntryFilter filter)
        {
            try
            {
                GetPaymentsLeadgerEntryCountResponse res = _service.EncryptedClient.Post<GetPaymentsLeadgerEntryCountResponse>(new GetPaymentsLeadgerEntryCountRequest(filter));
                return res.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetPaymentLeadgerEntryCount));
                return 0;
            }
        }
        /// <summary>
        /// Returns the summary response as received. Null means an exception was caught and logged,
        /// not that the summary was empty.
        /// </summary>
        public GetSummaryPaymentsLegerEntryResponse GetSummaryPaymentsLegerEntry(PaymentsLeadgerEntryFilter paymentsLeadgerEntryFilter)
        {
            try
            {
                var res = _service.EncryptedClient.Post<GetSummaryPaymentsLegerEntryResponse>(new GetSummaryPaymentsLegerEntryRequest(paymentsLeadgerEntryFilter));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetSummaryPaymentsLegerEntry));
                return null;
            }
        }
        #endregion Payment Leadger Entry
    }
}
