/*
 * Feeds item categories to a virtualized list in server-side pages. FetchCount asks the GetFilter
 * delegate for a filter, caches an ItemsCategoriesFilter and returns the service's count as an
 * int. FetchRange depends on the cached filter, sets its paging fields and returns the categories
 * as a list.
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
    public class ItemsCategoriesProvider : IItemsProvider<ItemsCategoryModel>
    {
        Service _service;
        /// <summary>
        /// Null until a matching filter reaches FetchCount; the paging fields FetchRange sets stay
        /// on this object.
        /// </summary>
        ItemsCategoriesFilter _filter;
        GetFilter _getFilter;
        public ItemsCategoriesProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                if (genericFilter is ItemsCategoriesFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetItemCategoriesCount(filter);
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

        public IList<ItemsCategoryModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // With count 25, startIndex 0 maps to page 0 and startIndex 25 maps to page 1.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetItemCategories(filter);
                    return result.ToList();
                }
                return new List<ItemsCategoryModel>();
            }
            catch (Exception ex)
            {
                // Logged; an empty list stands in for the failed page.
                Logger.DebugError(ex);
                return new List<ItemsCategoryModel>();
            }
        }
    }
}
