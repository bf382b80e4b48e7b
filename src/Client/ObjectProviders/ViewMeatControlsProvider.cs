/*
 * Loads the models behind ViewMeatControl into a virtualized list. FetchCount obtains the filter
 * from the GetFilter delegate, stores it when it is a ViewMeatControlFilter, and returns the
 * service's count. FetchRange reuses that stored filter, writing ItemsPerPage and CurrentPage
 * before calling the service. Any exception is logged and becomes 0 or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VisualApplicationFramework.Controls.Virtualization;
using Client.Services;
using Common.Helper;
using Common.Model.Filter;
using Common.Model.View;

namespace Client.ObjectProviders
{
    public class ViewMeatControlsProvider : IItemsProvider<ViewMeatControlModel>
    {
        private readonly Service _service;
        /// <summary>
        /// Assigned only by a matching FetchCount call. Wrong-typed or null filters leave it as it
        /// was.
        /// </summary>
        private ViewMeatControlFilter _filter;
        private readonly GetFilter _getFilter;
        
        public ViewMeatControlsProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }
        
        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is ViewMeatControlFilter viewMeatControlFilter)
                {
                    _filter = viewMeatControlFilter;
                    return _service.GetViewMeatControlsCount(viewMeatControlFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;    
            }
        }

        public IList<ViewMeatControlModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Zero-based, rounded-down page: startIndex 0 gives page 0, and startIndex 100
                    // with count 25 gives page 4. A zero count throws and is caught.
                    filter.CurrentPage = startIndex / count;
                    return _service.GetViewMeatControls(filter).ToList();
                }

                return new List<ViewMeatControlModel>();
            }
            catch (Exception e)
            {
                Logger.DebugError(e);
                return new List<ViewMeatControlModel>();
            }
        }
    }
}
