/*
 * Pairs a request that carries an array of payment methods to delete with a response that holds
 * only a success flag, or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request that carries the payment methods to be deleted together.
    /// </summary>
    [Serializable]
    public class DeletePaymentMethodsRequest : IReturn<DeletePaymentMethodsResponse>
    {
        public DeletePaymentMethodsRequest(PaymentMethodsModel[] paymentMethodsModels)
        {
            PaymentMethodsModels = paymentMethodsModels;
        }
        public PaymentMethodsModel[] PaymentMethodsModels { get; set; }
    }


    [Serializable]
    public class DeletePaymentMethodsResponse : ResponseModel
    {
        /// <summary>
        /// The flag is forwarded unchanged, and nothing about which items were deleted comes back.
        /// </summary>
        public DeletePaymentMethodsResponse(bool res)
            : base(res)
        {
        }

        public DeletePaymentMethodsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
