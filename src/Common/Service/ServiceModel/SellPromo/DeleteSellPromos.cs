/*
 * Sends the IDs of sell promos to be deleted together and returns only the outcome, as a bool or
 * an exception and error code.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.SellPromo.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.SellPromo.Request
{
    /// <summary>
    /// Request that carries the IDs of the sell promotions to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteSellPromosRequest : IReturn<DeleteSellPromosResponse>
    {
        public DeleteSellPromosRequest(long[] ids)
        {
            // The IDs array is stored as given, with no check for null, empty or duplicate
            // entries.
            IDs = ids;
        }
        public long[] IDs { get; set; }
    }
}

namespace Common.Service.ServiceModel.SellPromo.Response
{
    [Serializable]
    public class DeleteSellPromosResponse : ResponseModel
    {
        /// <summary>
        /// The bool goes straight to the base; there is no payload.
        /// </summary>
        public DeleteSellPromosResponse(bool res)
            : base(res)
        {
        }

        public DeleteSellPromosResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
