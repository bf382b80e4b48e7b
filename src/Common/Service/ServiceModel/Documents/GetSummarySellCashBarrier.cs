/*
 * Sends a DocumentsFilter for till sales and receives one SummaryModel, or an exception with a
 * code.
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
    /// Request for the summary of the till sales that match a filter.
    /// </summary>
    [Serializable]
    public class GetSummarySellCashBarrierRequest : IReturn<GetSummarySellCashBarrierResponse>
    {
        public GetSummarySellCashBarrierRequest(DocumentsFilter filter)
        {
            Filter = filter;
        }
        public DocumentsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetSummarySellCashBarrierResponse : ResponseModel
    {
        /// <summary>
        /// Only non-null is checked, so a summary whose values are all zero still gives true.
        /// </summary>
        public GetSummarySellCashBarrierResponse(SummaryModel currModel)
            : base(currModel != null)
        {
            SummaryModel = currModel;
        }

        public GetSummarySellCashBarrierResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SummaryModel SummaryModel { get; set; }
    }
}
