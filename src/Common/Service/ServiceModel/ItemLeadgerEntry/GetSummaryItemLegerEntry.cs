/*
 * Asks for a single summary model over the item ledger entries that match a filter. The response
 * lives in the Response namespace, which the using above brings in for IReturn.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemLeadgerEntry.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemLeadgerEntry.Request
{
    /// <summary>
    /// Request for the summary of the item ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetSummaryItemLegerEntryRequest : IReturn<GetSummaryItemLegerEntryResponse>
    {
        public GetSummaryItemLegerEntryRequest(ItemLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public ItemLeadgerEntryFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemLeadgerEntry.Response
{
    [Serializable]
    public class GetSummaryItemLegerEntryResponse : ResponseModel
    {
        /// <summary>
        /// A null summary hands false to the base and a non-null one true, and the summary is
        /// stored as passed.
        /// </summary>
        public GetSummaryItemLegerEntryResponse(SummaryModel summaryModel)
            : base(summaryModel != null)
        {
            SummaryModel = summaryModel;
        }

        public GetSummaryItemLegerEntryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SummaryModel SummaryModel { get; set; }
    }
}
