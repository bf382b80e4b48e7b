/*
 * Sends an array of CapTableModel entries for deletion and returns only the flag given to
 * ResponseModel.
 */
using System;
using Common.Model.Inventory;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Cap
{
    /// <summary>
    /// Request that carries the CAP (postal code) entries to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteCapsRequest : IReturn<DeleteCapsResponse>
    {
        /// <summary>
        /// Stored as given; null and empty arrays are not rejected here.
        /// </summary>
        public DeleteCapsRequest(CapTableModel[] capTableModels)
        {
            CapTableModels = capTableModels;
        }
        public CapTableModel[] CapTableModels { get; set; }
    }


    [Serializable]
    public class DeleteCapsResponse : ResponseModel
    {
        /// <summary>
        /// No count of deleted entries is carried; res alone reports the outcome.
        /// </summary>
        public DeleteCapsResponse(bool res)
            : base(res)
        {
        }

        public DeleteCapsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
