/*
 * Supplies cash barrier records page by page to a virtualized list control. FetchCount reads the
 * filter from the caller delegate, caches it and returns the count. FetchRange needs that cached
 * filter and otherwise returns an empty list. Failures are logged and turned into 0 or an empty
 * list.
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
    public class CashBarrierProvider : IItemsProvider<CashBarrierModel>
    {
        private readonly Service _service;
        private CashBarrierFilter _filter;
        private readonly GetFilter _getFilter;

        public CashBarrierProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();
                // A null delegate, a null filter or a wrong filter type returns 0 without
                // replacing the cached filter.
                if (filter is CashBarrierFilter cashBarrierFilter)
                {
                    _filter = cashBarrierFilter;
                    // The count call returns a response object rather than a plain int, so its
                    // Count is read here.
                    return _service.GetCashBarriersCount(cashBarrierFilter).Count;
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;
            }
        }

        public IList<CashBarrierModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Integer division maps the offset to a page: startIndex 0 gives page 0, and
                    // 90 with count 30 gives page 3. A count of 0 throws into the catch.
                    filter.CurrentPage = startIndex / count;
                    // Only the model collection is taken from the response wrapper.
                    return _service.GetCashBarriers(filter).CashBarrierModels.ToList();
                }
                return new List<CashBarrierModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return new List<CashBarrierModel>();
            }
        }
    }
}
