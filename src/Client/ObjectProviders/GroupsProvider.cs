/*
 * Pages groups from Service into a virtualized list. FetchCount is the entry point: it reads the
 * filter through GetFilter, stores a GroupsFilter in _filter and returns the count. FetchRange
 * relies on that stored filter, writing the requested range onto it as page size and page index
 * before calling GetGroups.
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
    public class GroupsProvider : IItemsProvider<GroupsModel>
    {
        Service _service;
        GroupsFilter _filter;
        GetFilter _getFilter;
        public GroupsProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                // Other filter types and null return 0 without clearing _filter.
                if (genericFilter is GroupsFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetGroupsCount(filter);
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

        public IList<GroupsModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Truncates: startIndex 15 with count 10 gives page 1; a count of 0 throws
                    // DivideByZeroException, which is caught below.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetGroups(filter);
                    return result.ToList();
                }
                return new List<GroupsModel>();
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as an empty page.
                Logger.DebugError(ex);
                return new List<GroupsModel>();
            }
        }
    }
}
