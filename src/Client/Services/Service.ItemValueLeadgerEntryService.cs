/*
 * Client-side wrappers for item value ledger entry queries. One returns the matching entries, one
 * their count and one a summary, and each posts a request built from the same filter. Failures are
 * logged and mapped to null, or to zero for the count.
 */
using Common.Model.Filter;
using Common.Service.ServiceModel.ItemValueLeadgerEntry.Request;
using Common.Service.ServiceModel.ItemValueLeadgerEntry.Response;
using System;

namespace Client.Services
{
    partial class Service
    {
        public GetItemValueLeadgerEntryResponse GetItemValueLeadgerEntry(ItemValueLeadgerEntryFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemValueLeadgerEntryRequest(filter));
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Pairs with GetItemValueLeadgerEntry for paging; a zero here means either no match or a
        /// failed call, since both return the same value.
        /// </summary>
        public int GetItemValueLeadgerEntryCount(ItemValueLeadgerEntryFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemValueLeadgerEntryCountRequest(filter)).Count;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// The summary request and response types come from a different namespace than the entry
        /// and count types, hence the full names.
        /// </summary>
        public Common.Service.ServiceModel.ItemValueLeadgerEntry.GetSummaryItemValueLegerEntryResponse GetSummaryItemValueLegerEntry(ItemValueLeadgerEntryFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new Common.Service.ServiceModel.ItemValueLeadgerEntry.GetSummaryItemValueLegerEntryRequest(filter));
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }

    }
}
