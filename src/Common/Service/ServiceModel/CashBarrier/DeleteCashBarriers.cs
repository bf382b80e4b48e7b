/*
 * Sends an array of CashBarrierModel entries for deletion and returns only a success flag; IReturn
 * links the request to DeleteCashBarriersResponse in the imported Response namespace.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashBarrier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashBarrier.Request
{
    /// <summary>
    /// Request that carries the cash registers to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteCashBarriersRequest : IReturn<DeleteCashBarriersResponse>
    {
        /// <summary>
        /// Stored as given, so a null or empty array reaches the service unchanged.
        /// </summary>
        public DeleteCashBarriersRequest(CashBarrierModel[] cashBarrierModels)
        {
            CashBarrierModels = cashBarrierModels;
        }
        public CashBarrierModel[] CashBarrierModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.CashBarrier.Response
{
    [Serializable]
    public class DeleteCashBarriersResponse : ResponseModel
    {
        /// <summary>
        /// Passes res unchanged to ResponseModel.
        /// </summary>
        public DeleteCashBarriersResponse(bool res)
            : base(res)
        {
        }

        public DeleteCashBarriersResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
