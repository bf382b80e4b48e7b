/*
 * Request and response pair for the summary of fidelity-point ledger entries. The request takes
 * the same PointFidelityLeadgerEntryFilter as the list and count requests, and the response
 * carries a single SummaryModel.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PointFidelityLeadgerEntry
{
    /// <summary>
    /// Request for the summary of the fidelity-point ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetSummaryPointFidelityLegerEntryRequest : IReturn<GetSummaryPointFidelityLegerEntryResponse>
    {
        public GetSummaryPointFidelityLegerEntryRequest(PointFidelityLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public PointFidelityLeadgerEntryFilter Filter { get; set; }
    }


    [Serializable]
    public class GetSummaryPointFidelityLegerEntryResponse : ResponseModel
    {
        /// <summary>
        /// The base gets currModel != null, so a null summary yields a false flag and a null
        /// SummaryModel.
        /// </summary>
        public GetSummaryPointFidelityLegerEntryResponse(SummaryModel currModel)
            : base(currModel != null)
        {
            SummaryModel = currModel;
        }

        /// <summary>
        /// Failure path that forwards the exception and code to ResponseModel; SummaryModel stays
        /// null.
        /// </summary>
        public GetSummaryPointFidelityLegerEntryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SummaryModel SummaryModel { get; set; }
    }
}
