/*
 * Asks for one summary model over the item value ledger entries that match a filter. Unlike the
 * other files in this folder, the request and response share the ItemValueLeadgerEntry namespace.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemValueLeadgerEntry
{
    /// <summary>
    /// Request for the summary of the item value ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetSummaryItemValueLegerEntryRequest : IReturn<GetSummaryItemValueLegerEntryResponse>
    {
        public GetSummaryItemValueLegerEntryRequest(ItemValueLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public ItemValueLeadgerEntryFilter Filter { get; set; }
    }


    [Serializable]
    public class GetSummaryItemValueLegerEntryResponse : ResponseModel
    {
        /// <summary>
        /// A null summary hands false to the base and a non-null one true.
        /// </summary>
        public GetSummaryItemValueLegerEntryResponse(SummaryModel summaryModel)
            : base(summaryModel != null)
        {
            SummaryModel = summaryModel;
        }

        public GetSummaryItemValueLegerEntryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SummaryModel SummaryModel { get; set; }
    }
}
