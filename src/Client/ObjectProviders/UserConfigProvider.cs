/*
 * Pages user models into a virtualized list. FetchCount reads the filter from the GetFilter
 * delegate, stores it when it is a UsersFilter, and returns the user count from the service.
 * FetchRange sets paging on the stored filter and returns that page of users. Failures are logged
 * and give 0 or an empty list.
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
    public class UserConfigProvider : IItemsProvider<UserModel>
    {
        private readonly Service _service;
        /// <summary>
        /// Only FetchCount assigns this field. A non-matching filter keeps the previous value.
        /// </summary>
        private UsersFilter _filter;
        private readonly GetFilter _getFilter;
        
        public UserConfigProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }
        
        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is UsersFilter usersFilter)
                {
                    _filter = usersFilter;
                    return _service.GetUsersCount(usersFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;    
            }

        }

        public IList<UserModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Rounded-down division: startIndex 45 with count 15 selects page 3.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetUsers(filter).ToList();
                }

                return new List<UserModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<UserModel>();
            }
        }
    }
}
