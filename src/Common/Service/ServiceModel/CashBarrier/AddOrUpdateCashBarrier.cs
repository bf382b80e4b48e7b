/*
 * Sends one CashBarrierModel to be created or saved and returns a CashBarrierModel; the request
 * sits in the Request namespace and the response in the Response namespace, which the using above
 * imports so IReturn can name the reply type.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.CashBarrier.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.CashBarrier.Request
{
    /// <summary>
    /// Request that carries one cash register to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateCashBarrierRequest : IReturn<AddOrUpdateCashBarrierResponse>
    {
        public AddOrUpdateCashBarrierRequest(CashBarrierModel cashBarrierModel)
        {
            CashBarrierModel = cashBarrierModel;
        }
        public CashBarrierModel CashBarrierModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.CashBarrier.Response
{
    [Serializable]
    public class AddOrUpdateCashBarrierResponse : ResponseModel
    {
        /// <summary>
        /// A null model passes false to ResponseModel and leaves the property null; any non-null
        /// model passes true.
        /// </summary>
        public AddOrUpdateCashBarrierResponse(CashBarrierModel cashBarrierModel)
            : base(cashBarrierModel != null)
        {
            CashBarrierModel = cashBarrierModel;
        }

        public AddOrUpdateCashBarrierResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public CashBarrierModel CashBarrierModel { get; set; }
    }
}
