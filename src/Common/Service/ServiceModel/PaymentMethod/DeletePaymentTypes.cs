/*
 * Pairs a request that carries an array of payment types to delete with a response that holds only
 * a success flag, or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request that carries the payment types to be deleted together.
    /// </summary>
    [Serializable]
    public class DeletePaymentTypesRequest : IReturn<DeletePaymentTypesResponse>
    {
        public DeletePaymentTypesRequest(PaymentTypesModel[] paymentTypesModels)
        {
            PaymentTypesModels = paymentTypesModels;
        }
        public PaymentTypesModel[] PaymentTypesModels { get; set; }
    }


    [Serializable]
    public class DeletePaymentTypesResponse : ResponseModel
    {
        /// <summary>
        /// The boolean goes to the base type as given; no model or count is returned.
        /// </summary>
        public DeletePaymentTypesResponse(bool res)
            : base(res)
        {
        }

        public DeletePaymentTypesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
