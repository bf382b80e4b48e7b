/*
 * Presents server configuration through the virtualized items interface. FetchCount takes the
 * filter from the GetFilter delegate, keeps it when it is a ServerConfigFilter, and returns the
 * service's count. FetchRange sets paging on that filter and wraps the single model returned by
 * GetServerConfig in a list. Exceptions are logged and become 0 or an empty list.
 */
using System;
using System.Collections.Generic;
using VisualApplicationFramework.Controls.Virtualization;
using Client.Services;
using Common.Helper;
using Common.Model;
using Common.Model.Filter;

namespace Client.ObjectProviders
{
    public class ServerConfigProvider : IItemsProvider<ServerConfigModel>
    {
        private readonly Service _service;
        private ServerConfigFilter _filter;
        private readonly GetFilter _getFilter;
        
        public ServerConfigProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }
        
        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is ServerConfigFilter configFilter)
                {
                    // FetchRange depends on this assignment. Without a prior matching call, it
                    // returns an empty list.
                    _filter = configFilter;
                    return _service.GetServerConfigCount(configFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;    
            }
        }

        public IList<ServerConfigModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    filter.CurrentPage = startIndex / count;
                    // The result holds exactly one element, whatever count was requested, because
                    // GetServerConfig returns one model and not a collection.
                    return new List<ServerConfigModel>
                    {
                        _service.GetServerConfig(filter)
                    };
                }

                return new List<ServerConfigModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<ServerConfigModel>();
            }
        }
    }
}
