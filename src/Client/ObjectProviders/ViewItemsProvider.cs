/*
 * Serves view items to a virtualized list in pages. FetchCount gets a filter from the GetFilter
 * delegate, keeps it if it is a ViewItemFilter, and returns the service's count. FetchRange
 * applies paging to that kept filter and returns the fetched items. Exceptions are logged and
 * replaced by 0 or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VisualApplicationFramework.Controls.Virtualization;
using Client.Services;
using Common.Helper;
using Common.Model.Filter;
using Common.Model.View;

namespace Client.ObjectProviders
{
    public class ViewItemsProvider : IItemsProvider<ViewItemModel>
    {
        private readonly Service _service;
        private ViewItemFilter _filter;
        private readonly GetFilter _getFilter;
        
        public ViewItemsProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }
        
        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is ViewItemFilter itemFilter)
                {
                    // Keeping the filter here links the two calls: FetchRange has nothing to page
                    // with until this runs.
                    _filter = itemFilter;
                    return _service.GetViewItemsCount(itemFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;    
            }
        }

        public IList<ViewItemModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Integer division: startIndex 35 with count 10 yields page 3, which starts at
                    // item 30.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetViewItems(filter).ToList();
                }

                return new List<ViewItemModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<ViewItemModel>();
            }
        }
    }
}
