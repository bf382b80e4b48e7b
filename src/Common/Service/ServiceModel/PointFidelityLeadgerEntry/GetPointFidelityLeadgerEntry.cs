/*
 * Request and response pair for listing fidelity-point ledger entries. The request holds a
 * PointFidelityLeadgerEntryFilter, and the response wraps the resulting array. It passes
 * ResponseModel a flag saying whether that array exists, or an exception with a code.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PointFidelityLeadgerEntry
{
    /// <summary>
    /// Request for the list of fidelity-point ledger entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetPointFidelityLeadgerEntryRequest : IReturn<GetPointFidelityLeadgerEntryResponse>
    {
        public GetPointFidelityLeadgerEntryRequest(PointFidelityLeadgerEntryFilter filter)
        {
            Filter = filter;
        }
        public PointFidelityLeadgerEntryFilter Filter { get; set; }
    }


    [Serializable]
    public class GetPointFidelityLeadgerEntryResponse : ResponseModel
    {
        /// <summary>
        /// An empty array still counts as present and passes true; only a null array passes false.
        /// </summary>
        public GetPointFidelityLeadgerEntryResponse(PointFidelityLeadgerEntryModel[] currModels)
            : base(currModels != null)
        {
            PointFidelityLeadgerEntryModels = currModels;
        }

        /// <summary>
        /// Used when the lookup fails; PointFidelityLeadgerEntryModels is left null.
        /// </summary>
        public GetPointFidelityLeadgerEntryResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PointFidelityLeadgerEntryModel[] PointFidelityLeadgerEntryModels { get; set; }
    }
}
