/*
 * Provides supplier rows to a virtualized list in pages. FetchCount requests the filter from the
 * GetFilter delegate, stores it when it is a SuppliersFilter, and returns the service's total.
 * FetchRange applies the page size and index to that stored filter and returns the page as a list.
 * Exceptions are logged, and 0 or an empty list is returned.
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
    public class SuppliersProvider : IItemsProvider<SupplierModel>
    {
        private readonly Service _service;
        private SuppliersFilter _filter;
        private readonly GetFilter _getFilter;
        
        public SuppliersProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }
        
        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is SuppliersFilter suppliersFilter)
                {
                    // Until this runs with a SuppliersFilter, FetchRange has no filter and returns
                    // empty lists.
                    _filter = suppliersFilter;
                    return _service.GetSuppliersCount(suppliersFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;    
            }
        }

        public IList<SupplierModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Page numbers start at 0 and are rounded down: startIndex 50 with count 20
                    // gives page 2, which starts at item 40.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetSuppliers(filter).ToList();
                }

                return new List<SupplierModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<SupplierModel>();
            }
        }
    }
}
