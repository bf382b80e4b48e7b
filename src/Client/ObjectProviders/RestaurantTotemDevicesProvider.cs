/*
 * Supplies a virtualized list with restaurant totem devices page by page. FetchCount takes the
 * filter from the GetFilter delegate, stores it and asks the service for the total. FetchRange
 * reuses that stored filter to fetch one page, so it returns an empty list until a FetchCount has
 * stored one. Both methods log any exception and return 0 or an empty list.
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
    public class RestaurantTotemDevicesProvider : IItemsProvider<RestaurantTotemDeviceModel>
    {
        private readonly Service _service;
        private RestaurantTotemDevicesFilter _filter;
        private readonly GetFilter _getFilter;

        public RestaurantTotemDevicesProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();
                // A null delegate or a filter of another type gives 0 and keeps the previously
                // stored filter.
                if (filter is RestaurantTotemDevicesFilter restaurantTotemDevicesFilter)
                {
                    _filter = restaurantTotemDevicesFilter;
                    return _service.GetRestaurantTotemDevicesCount(restaurantTotemDevicesFilter);
                }

                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;
            }
        }

        public IList<RestaurantTotemDeviceModel> FetchRange(int startIndex, int count)
        {
            try
            {
                // Read once, so a FetchCount storing a new filter meanwhile does not mix two.
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Zero-based page by integer division: startIndex 40 with count 20 gives page
                    // 2, and so does startIndex 45. A count of 0 throws here, and the catch
                    // returns an empty list.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetRestaurantTotemDevices(filter).ToList();
                }

                return new List<RestaurantTotemDeviceModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return new List<RestaurantTotemDeviceModel>();
            }

        }
    }
}
