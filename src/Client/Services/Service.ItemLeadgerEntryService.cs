/*
 * Queries item ledger entries, their count and a summary over the server's encrypted client, each
 * from the same ItemLeadgerEntryFilter type. The entry and summary calls hand back the whole
 * response object rather than a single field, so callers read the data themselves and get null
 * when the post throws. The count call returns 0 on failure.
 */
using Common.Model.Filter;
using Common.Service.ServiceModel.ItemLeadgerEntry;
using Common.Service.ServiceModel.ItemLeadgerEntry.Request;
using Common.Service.ServiceModel.ItemLeadgerEntry.Response;
using System;

namespace Client.Services
{
    public partial class Service
    {

        public GetItemLeadgerEntryResponse GetItemLeadgerEntry(ItemLeadgerEntryFilter filter)
        {
            try
            {
                var result = _service.EncryptedClient.Post<GetItemLeadgerEntryResponse>(new GetItemLeadgerEntryRequest(filter));
                return result;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }

        public int GetItemLeadgerEntryCount(ItemLeadgerEntryFilter filter)
        {
            try
            {
                var result = _service.EncryptedClient.Post<GetItemLeadgerEntryCountResponse>(new GetItemLeadgerEntryCountRequest(filter));
                // A count of 0 can come from the server or from a caught exception, and only the
                // log tells them apart.
                return result.Count;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return 0;
            }
        }
        public GetSummaryItemLegerEntryResponse GetSummaryItemLegerEntry(ItemLeadgerEntryFilter filter)
        {
            try
            {
                var result = _service.EncryptedClient.Post<GetSummaryItemLegerEntryResponse>(new GetSummaryItemLegerEntryRequest(filter));
                return result;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
    }
}
