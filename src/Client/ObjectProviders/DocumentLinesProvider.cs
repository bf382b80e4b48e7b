/*
 * Loads document lines page by page for a virtualized list. FetchCount obtains the filter via
 * GetFilter, caches it when it is a DocumentLinesFilter and returns the service count. FetchRange
 * sets page size and page number on the cached filter and unwraps DocumentLinesModels from the
 * reply. Exceptions are logged and turned into 0 or an empty list.
 */
using Client.Services;
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using VisualApplicationFramework.Controls.Virtualization;

namespace Client.ObjectProviders
{
    public class DocumentLinesProvider : IItemsProvider<DocumentLinesModel>
    {
        Service _service;
        GetFilter _getFilter;
        DocumentLinesFilter _filter;
        public DocumentLinesProvider(Service service, GetFilter getFilter)
        {
            this._service = service;
            _getFilter = getFilter;
        }

        public int FetchCount()
        {
            try
            {
                var genericFilter = _getFilter?.Invoke();
                // When this test fails, _filter keeps whatever an earlier call stored.
                if (genericFilter is DocumentLinesFilter filter)
                {
                    _filter = filter;
                    var result = _service.GetDocumentLinesCount(filter);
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
        public IList<DocumentLinesModel> FetchRange(int startIndex, int count)
        {
            try
            {
                var filter = _filter;
                if (filter != null)
                {
                    filter.ItemsPerPage = count;
                    // With startIndex 40 and count 20 this requests page 2; a zero count throws
                    // inside the try.
                    filter.CurrentPage = startIndex / count;
                    var result = _service.GetDocumentLines(filter);
                    return result.DocumentLinesModels.ToList();
                }
                return new List<DocumentLinesModel>();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return new List<DocumentLinesModel>();
            }
        }
    }
}
