/*
 * Counts the CapTableModel entries that match a CapTableFilter; it is the count counterpart of
 * GetCapsRequest and uses the same filter type.
 */
using System;
using Common.Model.Filter.Inventory;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Cap
{
    /// <summary>
    /// Request for the number of CAP (postal code) entries that match a filter.
    /// </summary>
    [Serializable]
    public class GetCapsCountRequest : IReturn<GetCapsCountResponse>
    {
        public GetCapsCountRequest(CapTableFilter filter)
        {
            Filter = filter;
        }
        public CapTableFilter Filter { get; set; }
    }


    [Serializable]
    public class GetCapsCountResponse : ResponseModel
    {
        /// <summary>
        /// For example, null passes false and stores 0, while 3 passes true and stores 3.
        /// </summary>
        public GetCapsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        /// <summary>
        /// Count stays at its default of 0 on this error path.
        /// </summary>
        public GetCapsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
