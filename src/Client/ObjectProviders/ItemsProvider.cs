/*
 * Provides items to a virtualized list, with paging done by Service. FetchCount requests a filter
 * from the GetFilter delegate, stores an ItemsFilter and returns the Count from the service's
 * reply object. FetchRange turns the requested range into page settings on that stored filter and
 * returns the reply's ItemModels.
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
    public class ItemsProvider : IItemsProvider<ItemModel>
    {
        Service _service;
        ItemsFilter _filter;
        GetFilter _getFilter;
        public ItemsProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                if (genericFilter is ItemsFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetItemsCount(filter);
                    // The reply is an object, and its Count property holds the total.
                    return result.Count;
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;
            }
        }

        public IList<ItemModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // startIndex 30 with count 10 gives page 3; indexes 31 to 39 give the same
                    // page.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetItems(filter);
                    return result.ItemModels.ToList();
                }
                return new List<ItemModel>();
            }
            catch (Exception ex)
            {
                // Swallowed after logging; the list gets an empty page.
                Logger.DebugError(ex);
                return new List<ItemModel>();
            }
        }
    }
}
