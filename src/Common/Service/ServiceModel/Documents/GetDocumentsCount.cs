/*
 * Returns how many documents match a DocumentsFilter as an int Count. It pairs with
 * GetDocumentsRequest, which takes the same filter.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the number of documents that match a filter.
    /// </summary>
    [Serializable]
    public class GetDocumentsCountRequest : IReturn<GetDocumentsCountResponse>
    {
        public GetDocumentsCountRequest(DocumentsFilter filter)
        {
            Filter = filter;
        }
        public DocumentsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetDocumentsCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives false with Count 0, and 7 gives true with Count 7. Because Count
        /// defaults to 0, a missing count and a real zero differ only in the base flag.
        /// </summary>
        public GetDocumentsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetDocumentsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
