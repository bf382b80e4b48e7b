/*
 * Supplies warehouse rows to a virtualized list. FetchCount pulls the filter from the GetFilter
 * delegate, keeps it if it is a WarehouseFilter, and returns the service's count. FetchRange sets
 * page size and index on that kept filter and returns the warehouses for that page. Failures are
 * logged and give 0 or an empty list.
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
    public class WarehousesProvider : IItemsProvider<WarehouseModel>
    {
        private readonly Service _service;
        private WarehouseFilter _filter;
        private readonly GetFilter _getFilter;
        
        public WarehousesProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }
        
        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is WarehouseFilter warehouseFilter)
                {
                    // Without this stored filter, FetchRange returns an empty list.
                    _filter = warehouseFilter;
                    return _service.GetWarehousesCount(warehouseFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;    
            }
        }

        public IList<WarehouseModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // startIndex 64 with count 32 selects page 2. Indices that are not multiples
                    // of count round down to the page that contains them.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetWarehouses(filter).ToList();
                }

                return new List<WarehouseModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<WarehouseModel>();
            }
        }
    }
}
