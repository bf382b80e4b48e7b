/*
 * The same filter-in, SummaryModel-out pair as the customer invoice summary, here for customer
 * packing slips. ServiceStack picks the service by request type, so this class alone selects this
 * summary.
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
    /// Request for the summary of the customer packing slips that match a filter.
    /// </summary>
    [Serializable]
    public class GetSummaryCustPackingSlipRequest : IReturn<GetSummaryCustPackingSlipResponse>
    {
        public GetSummaryCustPackingSlipRequest(DocumentsFilter filter)
        {
            Filter = filter;
        }
        public DocumentsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetSummaryCustPackingSlipResponse : ResponseModel
    {
        /// <summary>
        /// Passes currModel != null to the base, so a null summary gives false.
        /// </summary>
        public GetSummaryCustPackingSlipResponse(SummaryModel currModel)
            : base(currModel != null)
        {
            SummaryModel = currModel;
        }

        public GetSummaryCustPackingSlipResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SummaryModel SummaryModel { get; set; }
    }
}
