/*
 * Serves restaurant ingredients to a virtualized list in pages. FetchCount reads the filter via
 * GetFilter, caches a RestaurantIngredientsFilter and returns the service total. FetchRange reuses
 * the cached filter for each page request. Any exception in either method is logged and replaced
 * by 0 or an empty list.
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
    public class RestaurantIngredientsProvider : IItemsProvider<RestaurantIngredientModel>
    {
        Service _service;
        /// <summary>
        /// Written only by FetchCount; FetchRange overwrites its paging fields on every call.
        /// </summary>
        RestaurantIngredientsFilter _filter;
        GetFilter _getFilter;
        public RestaurantIngredientsProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                // On a mismatch the previously cached filter is kept, so FetchRange goes on paging
                // with it.
                if (genericFilter is RestaurantIngredientsFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetRestaurantIngredientsCount(filter);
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

        public IList<RestaurantIngredientModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Example: startIndex 45 with count 15 gives page 3.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetRestaurantIngredients(filter);
                    return result.ToList();
                }
                // Having no cached filter yet means an empty page.
                return new List<RestaurantIngredientModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return new List<RestaurantIngredientModel>();
            }
        }
    }
}
