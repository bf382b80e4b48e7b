/*
 * Pages restaurant printers from Service for a virtualized list. FetchCount must come first: it
 * obtains the filter through the GetFilter delegate, stores a RestaurantPrintersFilter and returns
 * the count as an int. FetchRange applies the requested range to the stored filter as page size
 * and page number before calling GetRestaurantPrinters.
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
    public class RestaurantPrintersProvider : IItemsProvider<RestaurantPrinterModel>
    {
        Service _service;
        RestaurantPrintersFilter _filter;
        GetFilter _getFilter;
        public RestaurantPrintersProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                // A null or mismatched filter yields 0 and leaves _filter as before.
                if (genericFilter is RestaurantPrintersFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetRestaurantPrintersCount(filter);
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

        public IList<RestaurantPrinterModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Integer division: startIndex 10 with count 20 gives page 0, the same page as
                    // index 0.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetRestaurantPrinters(filter);
                    return result.ToList();
                }
                return new List<RestaurantPrinterModel>();
            }
            catch (Exception ex)
            {
                // Logged and swallowed; an empty list is returned.
                Logger.DebugError(ex);
                return new List<RestaurantPrinterModel>();
            }
        }
    }
}
