/*
 * Supplies balances page by page to a virtualized list control. FetchCount pulls the filter from
 * the caller delegate, caches it in _filter and returns the server count. FetchRange then pages
 * with the cached filter, so it needs a prior FetchCount to return anything. Errors are logged and
 * turned into 0 or an empty list.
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
    public class BalancesProvider : IItemsProvider<BalanceModel>
    {
        private readonly Service _service;
        private BalancesFilter _filter;
        private readonly GetFilter _getFilter;

        public BalancesProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();
                // If the delegate is null or yields a null or non-balances filter, the result is 0
                // and any earlier cached filter is kept.
                if (filter is BalancesFilter balancesFilter)
                {
                    _filter = balancesFilter;
                    return _service.GetBalancesCount(balancesFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;
            }
        }

        public IList<BalanceModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    // This changes the shared filter instance in place, the same object the
                    // delegate returned.
                    filter.ItemsPerPage = count;
                    // Page number from offset by integer division: startIndex 60 with count 30
                    // gives page 2. A zero count throws and ends in the empty list below.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetBalances(filter).ToList();
                }
                return new List<BalanceModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return new List<BalanceModel>();
            }
        }
    }
}
