/*
 * Pages restaurant halls from Service into a virtualized list. The filter comes from the GetFilter
 * delegate when FetchCount runs; a RestaurantHallsFilter is stored and the count returned.
 * FetchRange depends on that stored filter and sets its ItemsPerPage and CurrentPage per request,
 * so FetchCount has to run first.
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
    public class RestaurantHallsProvider : IItemsProvider<RestaurantHallModel>
    {
        Service _service;
        RestaurantHallsFilter _filter;
        GetFilter _getFilter;
        public RestaurantHallsProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                // A null delegate makes this null, and the method returns 0.
                var genericFilter = _getFilter?.Invoke();
                if (genericFilter is RestaurantHallsFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetRestaurantHallsCount(filter);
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

        public IList<RestaurantHallModel> FetchRange(int startIndex, int count)
        {
            try
            {
                // Copied to a local so the null check and the service call use one instance.
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // startIndex 50 with count 25 gives page 2; a count of 0 throws, and the catch
                    // returns an empty list.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetRestaurantHalls(filter);
                    return result.ToList();
                }
                return new List<RestaurantHallModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return new List<RestaurantHallModel>();
            }
        }
    }
}
