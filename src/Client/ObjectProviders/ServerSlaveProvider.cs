/*
 * Supplies server slave rows to a virtualized list. FetchCount obtains the filter from the
 * GetFilter delegate, saves it if it is a ServerSlaveFilter, and returns the service's count.
 * FetchRange converts the index window into ItemsPerPage and CurrentPage on that saved filter and
 * returns the fetched page. Errors are logged and replaced by 0 or an empty list.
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
    public class ServerSlaveProvider : IItemsProvider<ServerSlaveModel>
    {
        private readonly Service _service;
        /// <summary>
        /// Updated only by a successful type match in FetchCount. Other results leave it unchanged.
        /// </summary>
        private ServerSlaveFilter _filter;
        private readonly GetFilter _getFilter;
        
        public ServerSlaveProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }
        
        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is ServerSlaveFilter serverSlaveFilter)
                {
                    _filter = serverSlaveFilter;
                    return _service.GetServerSlavesCount(serverSlaveFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;    
            }
        }

        public IList<ServerSlaveModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Integer division maps startIndex 75 with count 25 to page 3. A zero count
                    // throws and is caught.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetServerSlaves(filter).ToList();
                }

                return new List<ServerSlaveModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<ServerSlaveModel>();
            }
        }
    }
}
