/*
 * Provides gift cards to a virtualized list, fetching counts and pages from Service. FetchCount
 * pulls the filter from the GetFilter delegate, keeps it if it is a GiftCardsFilter and returns
 * the Count of the service's reply. FetchRange needs that kept filter, sets its page fields and
 * returns the GiftCardsModels of the reply.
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
    public class GiftCardsProvider : IItemsProvider<GiftCardsModel>
    {
        Service _service;
        GiftCardsFilter _filter;
        GetFilter _getFilter;
        public GiftCardsProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                // With no delegate set, the null-conditional call yields null and the method
                // returns 0.
                var genericFilter = _getFilter?.Invoke();
                if (genericFilter is GiftCardsFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetGiftCardsCount(filter);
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

        public IList<GiftCardsModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // Example: startIndex 200 with count 100 gives page 2.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetGiftCards(filter);
                    return result.GiftCardsModels.ToList();
                }
                return new List<GiftCardsModel>();
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the caller receives an empty list.
                Logger.DebugError(ex);
                return new List<GiftCardsModel>();
            }
        }
    }
}
