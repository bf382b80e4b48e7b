/*
 * Fetches the item value ledger entries that match a filter. The request and response are declared
 * in separate Request and Response namespaces, and the using of the Response namespace lets
 * IReturn name the response.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemValueLeadgerEntry.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemValueLeadgerEntry.Request
{
    /// <summary>
    /// Request for the list of item value ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemValueLeadgerEntryRequest : IReturn<GetItemValueLeadgerEntryResponse>
    {
        public GetItemValueLeadgerEntryRequest(ItemValueLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public ItemValueLeadgerEntryFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemValueLeadgerEntry.Response
{
    [Serializable]
    public class GetItemValueLeadgerEntryResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array hands false to the base, and an empty array is a valid result that
        /// hands true.
        /// </summary>
        public GetItemValueLeadgerEntryResponse(ItemValueLeadgerEntryModel[] itemValueLeadgerEntryModels)
            : base(itemValueLeadgerEntryModels != null)
        {
            ItemValueLeadgerEntryModels = itemValueLeadgerEntryModels;
        }

        public GetItemValueLeadgerEntryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemValueLeadgerEntryModel[] ItemValueLeadgerEntryModels { get; set; }
    }
}
