/*
 * Feeds kitchen device rows to a virtualized list in two steps. FetchCount asks the GetFilter
 * delegate for the current filter, keeps it when it is a RestaurantKitchenDevicesFilter, and
 * returns the service's count. FetchRange later reuses that kept filter to load one page, so
 * FetchCount has to run first or only empty lists come back. Both methods log any exception and
 * return 0 or an empty list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VisualApplicationFramework.Controls.Virtualization;
using Client.Services;
using Common.Helper;
using Common.Model;
using Common.Model.Filter;

namespace Client.ObjectProviders
{
    public class RestaurantKitchenDevicesProvider : IItemsProvider<RestaurantKitchenDeviceModel>
    {
        private readonly Service _service;
        /// <summary>
        /// Written only by FetchCount. A null delegate, a null result or a filter of another type
        /// leaves the earlier value in place.
        /// </summary>
        private RestaurantKitchenDevicesFilter _filter;
        private readonly GetFilter _getFilter;

        public RestaurantKitchenDevicesProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is RestaurantKitchenDevicesFilter restaurantKitchenDevicesFilter)
                {
                    _filter = restaurantKitchenDevicesFilter;
                    return _service.GetRestaurantKitchenDevicesCount(restaurantKitchenDevicesFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;
            }
        }

        public IList<RestaurantKitchenDeviceModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Pages are zero-based and use integer division: startIndex 100 with count 50
                    // gives page 2, and 120 also gives 2. A count of 0 throws, and the catch turns
                    // that into an empty list.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetRestaurantKitchenDevices(filter).ToList();
                }

                return new List<RestaurantKitchenDeviceModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<RestaurantKitchenDeviceModel>();
            }
        }
    }
}
