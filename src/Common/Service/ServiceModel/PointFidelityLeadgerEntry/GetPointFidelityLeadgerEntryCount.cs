/*
 * Asks for the number of fidelity-point ledger entries matching a PointFidelityLeadgerEntryFilter.
 * The response folds a nullable count into a plain int plus the flag that ResponseModel receives.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PointFidelityLeadgerEntry
{
    /// <summary>
    /// Request for the number of fidelity-point ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetPointFidelityLeadgerEntryCountRequest : IReturn<GetPointFidelityLeadgerEntryCountResponse>
    {
        public GetPointFidelityLeadgerEntryCountRequest(PointFidelityLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public PointFidelityLeadgerEntryFilter Filter { get; set; }
    }


    [Serializable]
    public class GetPointFidelityLeadgerEntryCountResponse : ResponseModel
    {
        /// <summary>
        /// count.HasValue becomes the base flag, and GetValueOrDefault maps null to 0. A response
        /// built from null therefore reads Count 0 with a false flag, while a real 0 reads Count 0
        /// with true.
        /// </summary>
        public GetPointFidelityLeadgerEntryCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetPointFidelityLeadgerEntryCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Non-nullable, so only the base flag tells a missing count from a real zero.
        /// </summary>
        public int Count { get; set; }
    }
}
