/*
 * Asks how many item ledger entries match a filter. The request and response sit in separate
 * Request and Response namespaces, linked through IReturn.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemLeadgerEntry.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemLeadgerEntry.Request
{
    /// <summary>
    /// Request for the number of item ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemLeadgerEntryCountRequest : IReturn<GetItemLeadgerEntryCountResponse>
    {
        public GetItemLeadgerEntryCountRequest(ItemLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public ItemLeadgerEntryFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemLeadgerEntry.Response
{
    [Serializable]
    public class GetItemLeadgerEntryCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count stores 0 and hands false, so a Count of 0 is ambiguous unless the base flag
        /// is checked.
        /// </summary>
        public GetItemLeadgerEntryCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetItemLeadgerEntryCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
