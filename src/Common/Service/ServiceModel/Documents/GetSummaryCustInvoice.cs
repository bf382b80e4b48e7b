/*
 * Sends a DocumentsFilter and gets back one SummaryModel for the matching customer invoices. This
 * pair has the same shape as the other summary pairs, which differ only in their class names.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the summary of the customer invoices that match a filter.
    /// </summary>
    [Serializable]
    public class GetSummaryCustInvoiceRequest : IReturn<GetSummaryCustInvoiceResponse>
    {
        public GetSummaryCustInvoiceRequest(DocumentsFilter filter)
        {
            Filter = filter;
        }
        public DocumentsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetSummaryCustInvoiceResponse : ResponseModel
    {
        /// <summary>
        /// A null SummaryModel gives false to the base and leaves SummaryModel null.
        /// </summary>
        public GetSummaryCustInvoiceResponse(SummaryModel currModel)
            : base(currModel != null)
        {
            SummaryModel = currModel;
        }

        public GetSummaryCustInvoiceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SummaryModel SummaryModel { get; set; }
    }
}
