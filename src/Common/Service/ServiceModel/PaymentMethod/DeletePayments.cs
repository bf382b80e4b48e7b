/*
 * Pairs a request that carries an array of payments to delete with a response that holds only a
 * success flag, or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request that carries the payments to be deleted together.
    /// </summary>
    [Serializable]
    public class DeletePaymentsRequest : IReturn<DeletePaymentsResponse>
    {
        public DeletePaymentsRequest(PaymentsModel[] paymentsModels)
        {
            PaymentsModels = paymentsModels;
        }
        public PaymentsModel[] PaymentsModels { get; set; }
    }


    [Serializable]
    public class DeletePaymentsResponse : ResponseModel
    {
        /// <summary>
        /// The flag is forwarded unchanged, with no per-item result.
        /// </summary>
        public DeletePaymentsResponse(bool res)
            : base(res)
        {
        }

        public DeletePaymentsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
