/*
 * Serves table device rows page by page to a virtualized list. FetchCount pulls a filter from the
 * GetFilter delegate, stores it when it is a RestaurantTableDevicesFilter, and returns the
 * service's total. FetchRange reads that stored filter, writes the page size and page index into
 * it, and fetches that page. Errors are logged and become 0 or an empty list.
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
    public class RestaurantTableDevicesProvider : IItemsProvider<RestaurantTableDeviceModel>
    {
        private readonly Service _service;
        private RestaurantTableDevicesFilter _filter;
        private readonly GetFilter _getFilter;

        public RestaurantTableDevicesProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is RestaurantTableDevicesFilter restaurantTableDevicesFilter)
                {
                    // Storing the filter here is what lets FetchRange work. Until a matching
                    // filter arrives, FetchRange returns nothing.
                    _filter = restaurantTableDevicesFilter;
                    return _service.GetRestaurantTableDevicesCount(restaurantTableDevicesFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;
            }
        }

        public IList<RestaurantTableDeviceModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    // The stored instance is changed in place, so each call overwrites the page
                    // settings of the one before. For example, startIndex 40 and count 20 set page
                    // 2.
                    filter.ItemsPerPage = count;
                    filter.CurrentPage = startIndex / count;
                    return _service.GetRestaurantTableDevices(filter).ToList();
                }

                return new List<RestaurantTableDeviceModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<RestaurantTableDeviceModel>();
            }
        }
    }
}
