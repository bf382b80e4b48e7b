/*
 * A filter-in, SummaryModel-out pair for supplier invoices. Unlike the other summary files, it
 * declares the response in the parent Documents namespace.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the summary of the supplier invoices that match a filter.
    /// </summary>
    [Serializable]
    public class GetSummarySuppInvoiceRequest : IReturn<GetSummarySuppInvoiceResponse>
    {
        public GetSummarySuppInvoiceRequest(DocumentsFilter filter)
        {
            Filter = filter;
        }
        public DocumentsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents
{
    /// <summary>
    /// The request finds this class through enclosing-namespace lookup, which is why no Response
    /// using is needed here. Moving the class into Response would need that using added.
    /// </summary>
    [Serializable]
    public class GetSummarySuppInvoiceResponse : ResponseModel
    {
        public GetSummarySuppInvoiceResponse(SummaryModel currModel)
            : base(currModel != null)
        {
            SummaryModel = currModel;
        }

        public GetSummarySuppInvoiceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SummaryModel SummaryModel { get; set; }
    }
}
