/*
 * Feeds accounting accounts page by page to a virtualized list control, reading them through the
 * client Service with a filter supplied by a caller delegate. FetchCount fetches the filter,
 * caches it in _filter and asks the server for the total. FetchRange reuses that cached filter, so
 * it returns an empty list until a FetchCount call has cached one. Errors from either call are
 * logged and turned into 0 or an empty list.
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
    public class AccountingAccountsProvider : IItemsProvider<AccountingAccountsModel>
    {
        private readonly Service _service;
        /// <summary>
        /// Set only by FetchCount. It holds the last filter of the right type, and FetchRange reads
        /// it.
        /// </summary>
        private AccountingAccountFilter _filter;
        private readonly GetFilter _getFilter;

        public AccountingAccountsProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();
                // If the delegate is null, returns null, or returns a filter of another type, the
                // result is 0 and any filter cached earlier stays in _filter.
                if (filter is AccountingAccountFilter accountingAccountFilter)
                {
                    _filter = accountingAccountFilter;
                    return _service.GetAccountingAccountsCount(accountingAccountFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;
            }
        }

        public IList<AccountingAccountsModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    // These writes change the same filter object the delegate handed out, so the
                    // caller sees the new paging values on it.
                    filter.ItemsPerPage = count;
                    // Integer division turns the item offset into a page number, so the first
                    // block is page 0. For example, startIndex 100 with count 50 gives page 2, and
                    // 75 with 50 rounds down to page 1. A count of 0 throws, and the catch returns
                    // an empty list.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetAccountingAccounts(filter).ToList();
                }
                return new List<AccountingAccountsModel>();
            }
            catch(Exception ex)
            {
                Logger.DebugError(ex);
                return new List<AccountingAccountsModel>();
            }
        }
    }
}
