/*
 * Pages item lists from Service for a virtualized list. FetchCount must be called first: it takes
 * the filter from GetFilter, keeps an ItemListFilter and returns the total. FetchRange writes page
 * size and page index onto the kept filter and returns the reply's ItemListModels.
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
    public class ItemListProvider  : IItemsProvider<ItemListModel>
    {
        Service _service;
        ItemListFilter _filter;
        GetFilter _getFilter;
        public ItemListProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                // Anything other than an ItemListFilter, including null, returns 0 and keeps the
                // previous _filter.
                if (genericFilter is ItemListFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetItemListsCount(filter);
                    return result;
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;
            }
        }

        public IList<ItemListModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Integer division: startIndex 99 with count 50 gives page 1.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetItemLists(filter);
                    return result.ItemListModels.ToList();
                }
                return new List<ItemListModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                // An exception yields null here, not the empty list returned when no filter is
                // stored.
                return null;
            }
        }
    }
}
