/*
 * Loads waiter device rows for a virtualized list. FetchCount gets the filter from the GetFilter
 * delegate, keeps it only if it is a RestaurantWaiterDevicesFilter, and returns the matching count
 * from the service. FetchRange turns the requested index range into a page of that kept filter and
 * returns the rows. Any exception is logged and replaced by 0 or an empty list.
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
    public class RestaurantWaiterDevicesProvider : IItemsProvider<RestaurantWaiterDeviceModel>
    {
        private readonly Service _service;
        private RestaurantWaiterDevicesFilter _filter;
        private readonly GetFilter _getFilter;

        public RestaurantWaiterDevicesProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                // A missing delegate or a non-matching filter returns 0 and keeps whatever filter
                // was stored before.
                if (filter is RestaurantWaiterDevicesFilter rwdFilter)
                {
                    _filter = rwdFilter;
                    return _service.GetRestaurantWaiterDevicesCount(rwdFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;
            }
        }

        public IList<RestaurantWaiterDeviceModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // The page index is rounded down: startIndex 30 with count 20 asks for page 1,
                    // which starts at item 20.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetRestaurantWaiterDevices(filter).ToList();
                }

                return new List<RestaurantWaiterDeviceModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<RestaurantWaiterDeviceModel>();
            }
        }
    }
}
