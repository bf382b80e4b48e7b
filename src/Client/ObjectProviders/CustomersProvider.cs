/*
 * Supplies customers to a virtualized list in pages fetched from Service. Each FetchCount call
 * asks the GetFilter delegate for a filter; only a CustomersFilter is kept in _filter and used for
 * the count request. FetchRange writes the page size and page index onto that same stored object
 * before each GetCustomers call.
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
    public class CustomersProvider : IItemsProvider<CustomerModel>
    {
        Service _service;
        CustomersFilter _filter;
        GetFilter _getFilter;
        public CustomersProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                if (genericFilter is CustomersFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetCustomersCount(filter);
                    // The count call returns an object, and its Count property is the total handed
                    // back to the list.
                    return result.Count;
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;
            }
        }

        public IList<CustomerModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Truncating division: startIndex 75 with count 50 becomes page 1, the same
                    // page as index 50.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetCustomers(filter);
                    return result.ToList();
                }
                return new List<CustomerModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                // Any exception is logged and swallowed, so the list sees no rows instead of an
                // error.
                return new List<CustomerModel>();
            }
        }
    }
}
