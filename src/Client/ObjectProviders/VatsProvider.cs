/*
 * Loads VAT entries into a virtualized list. FetchCount gets the filter from the GetFilter
 * delegate, keeps it when it is a VatFilter, and returns the service's count. FetchRange writes
 * page size and index into that kept filter and fetches the page. Exceptions are logged and turned
 * into 0 or an empty list.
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
    public class VatsProvider : IItemsProvider<VatModel>
    {
        private readonly Service _service;
        private VatFilter _filter;
        private readonly GetFilter _getFilter;
        
        public VatsProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }
        
        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is VatFilter vatFilter)
                {
                    // FetchRange can only fetch after this line has stored a filter.
                    _filter = vatFilter;
                    return _service.GetVatsCount(vatFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;    
            }
        }

        public IList<VatModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Zero-based and rounded down: startIndex 20 with count 20 is page 1. A count
                    // of 0 lands in the catch.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetVats(filter).ToList();
                }

                return new List<VatModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<VatModel>();
            }
        }
    }
}
