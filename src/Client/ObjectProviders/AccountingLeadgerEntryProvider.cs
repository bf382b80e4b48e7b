/*
 * Feeds accounting ledger entries page by page to a virtualized list control through the client
 * Service. FetchCount takes the filter from the caller delegate, caches it and returns the
 * server's total. FetchRange pages with that cached filter and returns nothing until FetchCount
 * has cached one. A failed count gives 0, and a failed range gives null rather than a list.
 */
using Client.Services;
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using System;
using System.Collections.Generic;
using System.Linq;
using VisualApplicationFramework.Controls.Virtualization;

namespace Client.ObjectProviders
{
    public class AccountingLeadgerEntryProvider : IItemsProvider<AccountingLeadgerEntryModel>
    {
        private readonly Service _service;
        /// <summary>
        /// Written only in FetchCount. FetchRange depends on it being set first.
        /// </summary>
        private AccountingLeadgerEntryFilter _filter;
        private readonly GetFilter _getFilter;

        public AccountingLeadgerEntryProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();
                // A missing delegate, a null filter or a filter of the wrong type returns 0 and
                // keeps whatever filter was cached before.
                if (filter is AccountingLeadgerEntryFilter accountingLeadgerEntryFilter)
                {
                    _filter = accountingLeadgerEntryFilter;
                    return _service.GetAccountingLeadgerEntryCount(accountingLeadgerEntryFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;
            }
        }

        public IList<AccountingLeadgerEntryModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Offset to page by integer division: startIndex 40 with count 20 gives page
                    // 2. A count of 0 throws into the catch.
                    filter.CurrentPage = startIndex / count;
                    // The entries come wrapped in a response object, and only its model collection
                    // is copied into the list.
                    return _service.GetAccountingLeadgerEntries(filter).AccountingLeadgerEntryModels.ToList();
                }
                return new List<AccountingLeadgerEntryModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                // Callers get null here on any exception, but an empty list when no filter is
                // cached.
                return null;
            }
        }
    }
}
