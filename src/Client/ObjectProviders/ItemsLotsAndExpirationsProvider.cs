/*
 * Pages item lot and expiration records from Service into a virtualized list. FetchCount obtains
 * the filter through GetFilter, keeps an ItemLotsAndExpirationsFilter and returns the count.
 * FetchRange sets page size and page index on that kept filter and unwraps LotsAndExpirationModels
 * from the reply. Without a prior FetchCount, FetchRange returns an empty list.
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
    public class ItemsLotsAndExpirationsProvider : IItemsProvider<ItemLotsAndExpirationModel>
    {
        Service _service;
        ItemLotsAndExpirationsFilter _filter;
        GetFilter _getFilter;
        public ItemsLotsAndExpirationsProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                // A mismatched or null filter gives 0 and does not reset _filter.
                if (genericFilter is ItemLotsAndExpirationsFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetItemLotsAndExpirationsCount(filter);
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

        public IList<ItemLotsAndExpirationModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Example: startIndex 120 with count 40 gives page 3.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetItemLotsAndExpirations(filter);
                    return result.LotsAndExpirationModels.ToList();
                }
                return new List<ItemLotsAndExpirationModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                // Failure returns null, unlike the empty list returned when no filter is stored.
                return null;
            }
        }
    }
}
