/*
 * Sends a CapTableFilter and returns the matching CapTableModel entries; success is read from
 * whether the array is non-null.
 */
using System;
using Common.Model.Filter.Inventory;
using Common.Model.Inventory;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Cap
{
    /// <summary>
    /// Request for the list of CAP (postal code) entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetCapsRequest : IReturn<GetCapsResponse>
    {
        public GetCapsRequest(CapTableFilter filter)
        {
            Filter = filter;
        }
        public CapTableFilter Filter { get; set; }
    }


    [Serializable]
    public class GetCapsResponse : ResponseModel
    {
        /// <summary>
        /// An empty array still passes true, so finding no matches is a successful reply with zero
        /// entries.
        /// </summary>
        public GetCapsResponse(CapTableModel[] capModels)
            : base(capModels != null)
        {
            CapModels = capModels;
        }

        /// <summary>
        /// Leaves CapModels null.
        /// </summary>
        public GetCapsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public CapTableModel[] CapModels { get; set; }
    }
}
