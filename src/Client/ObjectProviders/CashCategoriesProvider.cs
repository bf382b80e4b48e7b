/*
 * Pages cash categories from Service into a virtualized list. FetchCount fetches the current
 * filter through the GetFilter delegate, stores it and asks for the total. FetchRange reuses that
 * stored filter for each page, so it returns an empty list until FetchCount has stored one.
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
    public class CashCategoriesProvider : IItemsProvider<CashCategoryModel>
    {
        Service _service;
        CashCategoryFilter _filter;
        GetFilter _getFilter;
        public CashCategoriesProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                // A null delegate or a filter of another type returns 0 and leaves the earlier
                // _filter untouched.
                if (genericFilter is CashCategoryFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetCashCategoriesCount(filter);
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

        public IList<CashCategoryModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Integer division gives the page: startIndex 100 with count 50 yields page 2;
                    // a count of 0 throws, and the catch returns an empty list.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetCashCategories(filter);
                    return result.ToList();
                }
                return new List<CashCategoryModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return new List<CashCategoryModel>();
            }
        }
    }
}
