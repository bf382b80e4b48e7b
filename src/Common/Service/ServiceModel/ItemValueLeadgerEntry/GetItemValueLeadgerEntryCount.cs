/*
 * Asks how many item value ledger entries match a filter. The request sits in the Request
 * namespace and the response in the Response namespace, linked through IReturn.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemValueLeadgerEntry.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemValueLeadgerEntry.Request
{
    /// <summary>
    /// Request for the number of item value ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemValueLeadgerEntryCountRequest : IReturn<GetItemValueLeadgerEntryCountResponse>
    {
        public GetItemValueLeadgerEntryCountRequest(ItemValueLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public ItemValueLeadgerEntryFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemValueLeadgerEntry.Response
{
    [Serializable]
    public class GetItemValueLeadgerEntryCountResponse : ResponseModel
    {
        /// <summary>
        /// Null becomes Count 0 with false for the base, and 12 becomes Count 12 with true, so
        /// Count 0 alone doesn't show whether a count arrived.
        /// </summary>
        public GetItemValueLeadgerEntryCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetItemValueLeadgerEntryCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
