/*
 * Backs a virtualized department list with server-side paging. FetchCount must run first: it pulls
 * the filter from the GetFilter delegate, keeps it only if it is a DepartmentFilter, and returns
 * the service's total as a plain int. FetchRange turns the requested index range into a page
 * request on that kept filter.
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
    public class DepartmentsProvider : IItemsProvider<DepartmentModel>
    {
        Service _service;
        /// <summary>
        /// Null until FetchCount sees a DepartmentFilter; FetchRange then changes its ItemsPerPage
        /// and CurrentPage fields.
        /// </summary>
        DepartmentFilter _filter;
        GetFilter _getFilter;
        public DepartmentsProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                if (genericFilter is DepartmentFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetDepartmentsCount(filter);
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

        public IList<DepartmentModel> FetchRange(int startIndex, int count)
        {
            try
            {
                // Read once into a local, so the null check and the service call use the same
                // instance even if FetchCount replaces the field meanwhile.
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetDepartments(filter);
                    return result.ToList();
                }
                return new List<DepartmentModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return new List<DepartmentModel>();
            }
        }
    }
}
