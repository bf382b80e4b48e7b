/*
 * Supplies view item references to a virtualized list. FetchCount invokes the GetFilter delegate,
 * stores the result if it is a ViewItemReferenceFilter, and returns the service's count.
 * FetchRange takes that stored filter, sets the page size to count and the page to startIndex
 * divided by count, then returns the fetched references. Errors are logged and yield 0 or an empty
 * list.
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
    public class ViewItemReferencesProvider : IItemsProvider<ViewItemReferenceModel>
    {
        private readonly Service _service;
        /// <summary>
        /// Null until a matching filter reaches FetchCount. While it is null, FetchRange returns
        /// empty lists.
        /// </summary>
        private ViewItemReferenceFilter _filter;
        private readonly GetFilter _getFilter;
        
        public ViewItemReferencesProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }
        
        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is ViewItemReferenceFilter itemFilter)
                {
                    _filter = itemFilter;
                    return _service.GetViewItemReferencesCount(itemFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;    
            }
        }

        public IList<ViewItemReferenceModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // For example, startIndex 90 with count 30 requests page 3. The stored filter
                    // is overwritten in place on every call.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetViewItemReferences(filter).ToList();
                }

                return new List<ViewItemReferenceModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<ViewItemReferenceModel>();
            }
        }
    }
}
