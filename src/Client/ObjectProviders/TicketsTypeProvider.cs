/*
 * Feeds ticket type rows to a virtualized list. FetchCount evaluates the GetFilter delegate, keeps
 * the result if it is a TicketsTypeFilter, and returns the service's count. FetchRange reuses that
 * kept filter, setting ItemsPerPage and CurrentPage from the requested window before fetching. Any
 * exception is logged and answered with 0 or an empty list.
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
    public class TicketsTypeProvider : IItemsProvider<TicketsTypeModel>
    {
        private readonly Service _service;
        private TicketsTypeFilter _filter;
        private readonly GetFilter _getFilter;
        
        public TicketsTypeProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }
        
        public int FetchCount()
        {
            try
            {
                // A null delegate makes filter null, so the type test fails and 0 is returned.
                var filter = _getFilter?.Invoke();

                if (filter is TicketsTypeFilter ticketsTypeFilter)
                {
                    _filter = ticketsTypeFilter;
                    return _service.GetTicketsTypesCount(ticketsTypeFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;    
            }
        }

        public IList<TicketsTypeModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // With count 10, startIndex 0, 10 and 20 become pages 0, 1 and 2. A count of 0
                    // throws and yields an empty list.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetTicketsTypes(filter).ToList();
                }

                return new List<TicketsTypeModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<TicketsTypeModel>();
            }
        }
    }
}
