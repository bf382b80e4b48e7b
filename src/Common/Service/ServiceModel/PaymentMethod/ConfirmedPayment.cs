/*
 * Defines a confirmation call that sends one PaymentsModel and gets a PaymentsModel back, or an
 * exception and code. It is shaped like the payment create-or-save exchange but is a separate
 * request type.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request that carries one payment to be confirmed.
    /// </summary>
    [Serializable]
    public class ConfirmedPaymentRequest : IReturn<ConfirmedPaymentResponse>
    {
        public ConfirmedPaymentRequest(PaymentsModel paymentsModel)
        {
            PaymentsModel = paymentsModel;
        }
        public PaymentsModel PaymentsModel { get; set; }
    }


    [Serializable]
    public class ConfirmedPaymentResponse : ResponseModel
    {
        /// <summary>
        /// A null model sets the success flag false and leaves PaymentsModel null.
        /// </summary>
        public ConfirmedPaymentResponse(PaymentsModel currModel)
            : base(currModel != null)
        {
            PaymentsModel = currModel;
        }

        public ConfirmedPaymentResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PaymentsModel PaymentsModel { get; set; }
    }
}
