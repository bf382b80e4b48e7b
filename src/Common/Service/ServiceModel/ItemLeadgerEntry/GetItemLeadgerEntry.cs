/*
 * Fetches the item ledger entries that match a filter. The request sits in the Request namespace
 * and the response in the Response namespace, so the using of the Response namespace is what lets
 * IReturn name GetItemLeadgerEntryResponse.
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
    /// Request for the list of item ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemLeadgerEntryRequest : IReturn<GetItemLeadgerEntryResponse>
    {
        public GetItemLeadgerEntryRequest(ItemLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public ItemLeadgerEntryFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemLeadgerEntry.Response
{
    [Serializable]
    public class GetItemLeadgerEntryResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array hands false to the base, and an empty array is a valid result that
        /// hands true.
        /// </summary>
        public GetItemLeadgerEntryResponse(ItemLeadgerEntryModel[] itemLeadgerEntryModels)
            : base(itemLeadgerEntryModels != null)
        {
            ItemLeadgerEntryModels = itemLeadgerEntryModels;
        }

        public GetItemLeadgerEntryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemLeadgerEntryModel[] ItemLeadgerEntryModels { get; set; }
    }
}
