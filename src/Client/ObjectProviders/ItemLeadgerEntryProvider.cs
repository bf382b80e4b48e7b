/*
 * Supplies ItemLeadgerEntryModel rows to a virtualized list in pages. FetchCount gets the filter
 * from the GetFilter delegate, stores it when it is an ItemLeadgerEntryFilter and returns the
 * service count. FetchRange pages with that stored filter and unwraps ItemLeadgerEntryModels.
 * Errors in FetchCount give 0.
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
    public class ItemLeadgerEntryProvider : IItemsProvider<ItemLeadgerEntryModel>
    {
        Service _service;
        /// <summary>
        /// Shared between the two methods: written by FetchCount, then read and changed by
        /// FetchRange.
        /// </summary>
        ItemLeadgerEntryFilter _filter;
        GetFilter _getFilter;
        public ItemLeadgerEntryProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                if (genericFilter is ItemLeadgerEntryFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetItemLeadgerEntryCount(filter);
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

        public IList<ItemLeadgerEntryModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // startIndex 60 with count 20 requests page 3.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetItemLeadgerEntry(filter);
                    return result.ItemLeadgerEntryModels.ToList();
                }
                return new List<ItemLeadgerEntryModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                // On failure this returns null, while the no-filter path returns an empty list, so
                // callers can get either.
                return null;
            }
        }
    }
}
