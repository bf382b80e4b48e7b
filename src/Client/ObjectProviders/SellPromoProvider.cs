/*
 * Pages sell promotions into a virtualized list. FetchCount asks the GetFilter delegate for a
 * filter, stores it when it is a SellPromoFilter, and returns the service's count. FetchRange sets
 * paging on that stored filter and unwraps the SellPromoModels collection from the service
 * response. Failures are logged and give 0 or an empty list.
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
    public class SellPromoProvider : IItemsProvider<SellPromoModel>
    {
        private readonly Service _service;
        /// <summary>
        /// Remains null until FetchCount receives a SellPromoFilter. While it is null, FetchRange
        /// returns empty lists.
        /// </summary>
        private SellPromoFilter _filter;
        private readonly GetFilter _getFilter;
        
        public SellPromoProvider(Service service, GetFilter getFilter)
        {
            _service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var filter = _getFilter?.Invoke();

                if (filter is SellPromoFilter promoFilter)
                {
                    _filter = promoFilter;
                    return _service.GetSellPromosCount(promoFilter);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return 0;    
            }

        }

        public IList<SellPromoModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // The page index is zero-based: startIndex 0 is page 0, and startIndex 60 with
                    // count 30 is page 2. A count of 0 ends in the catch.
                    filter.CurrentPage = startIndex / count;
                    var response = _service.GetSellPromos(filter);
                    // A null response or a null SellPromoModels collection throws here, is logged,
                    // and gives an empty list.
                    return response.SellPromoModels.ToList();
                }

                return new List<SellPromoModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return new List<SellPromoModel>();
            }
        }
    }
}
