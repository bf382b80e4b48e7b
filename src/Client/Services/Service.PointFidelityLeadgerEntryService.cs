/*
 * Queries over point fidelity ledger entries: a list call and a summary call that hand back the
 * whole response object, and a count call that unwraps only Count. Every call posts through
 * _service.EncryptedClient, and on any exception it logs the error and returns null, or 0 for the
 * count.
 */
using Common.Model.Filter;
using Common.Service.ServiceModel.PointFidelityLeadgerEntry;
using ServiceStack;
using System;

namespace Client.Services
{
    partial class Service
    {
        /// <summary>
        /// Returns the response itself rather than a model array, so callers read the entries and
        /// any other response fields themselves, and must check for null first.
        /// </summary>
        public GetPointFidelityLeadgerEntryResponse GetPointFidelityLeadgerEntry(PointFidelityLeadgerEntryFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetPointFidelityLeadgerEntryRequest(filter));
                return response;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return null;
            }
        }

        public int GetPointFidelityLeadgerEntryCount(PointFidelityLeadgerEntryFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetPointFidelityLeadgerEntryCountRequest(filter));
                return response.Count;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return 0;
            }
        }

        public GetSummaryPointFidelityLegerEntryResponse GetSummaryPointFidelityLegerEntry(PointFidelityLeadgerEntryFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetSummaryPointFidelityLegerEntryRequest(filter));
                return response;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return null;
            }
        }

    }
}
