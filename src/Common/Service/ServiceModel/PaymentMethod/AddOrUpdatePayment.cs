/*
 * Defines the create-or-save exchange for one payment. The request wraps a PaymentsModel. The
 * response returns the resulting PaymentsModel, or an exception and code when the call fails.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request that carries one payment to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdatePaymentRequest : IReturn<AddOrUpdatePaymentResponse>
    {
        public AddOrUpdatePaymentRequest(PaymentsModel paymentsModel)
        {
            PaymentsModel = paymentsModel;
        }
        public PaymentsModel PaymentsModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdatePaymentResponse : ResponseModel
    {
        /// <summary>
        /// A null model sets the success flag false and leaves PaymentsModel null.
        /// </summary>
        public AddOrUpdatePaymentResponse(PaymentsModel currModel)
            : base(currModel != null)
        {
            PaymentsModel = currModel;
        }

        public AddOrUpdatePaymentResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PaymentsModel PaymentsModel { get; set; }
    }
}
