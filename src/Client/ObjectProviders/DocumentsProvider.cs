/*
 * Serves documents to a virtualized list in server-side pages. A filter is obtained through the
 * GetFilter delegate during FetchCount, stored when it is a DocumentsFilter, and used for the
 * total. Later FetchRange calls reuse that stored filter, so without a prior successful FetchCount
 * they return an empty list.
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
    public class DocumentsProvider : IItemsProvider<DocumentsModel>
    {
        Service _service;
        DocumentsFilter _filter;
        GetFilter _getFilter;
        public DocumentsProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                if (genericFilter is DocumentsFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetDocumentsCount(filter);
                    // The documents count arrives as a plain int and is returned unchanged.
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

        public IList<DocumentsModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // The page index is startIndex / count in integer arithmetic: with count 30,
                    // indexes 0 to 29 map to page 0 and 30 to 59 map to page 1.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetDocuments(filter);
                    // The rows sit inside the reply's DocumentsModels property.
                    return result.DocumentsModels.ToList();
                }
                return new List<DocumentsModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return new List<DocumentsModel>();
            }
        }
    }
}
