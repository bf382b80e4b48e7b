/*
 * Defines the create-or-save exchange for one payment method. The request exposes the model as
 * PaymentMethodsModel, while the response exposes it as PaymentMethodModel, so code reading either
 * side must use the matching name.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request that carries one payment method to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdatePaymentMethodRequest : IReturn<AddOrUpdatePaymentMethodResponse>
    {
        public AddOrUpdatePaymentMethodRequest(PaymentMethodsModel paymentMethodsModel)
        {
            PaymentMethodsModel = paymentMethodsModel;
        }
        public PaymentMethodsModel PaymentMethodsModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdatePaymentMethodResponse : ResponseModel
    {
        /// <summary>
        /// The success flag is true only for a non-null model; a null model leaves
        /// PaymentMethodModel null.
        /// </summary>
        public AddOrUpdatePaymentMethodResponse(PaymentMethodsModel currModel)
            : base(currModel != null)
        {
            PaymentMethodModel = currModel;
        }

        public AddOrUpdatePaymentMethodResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PaymentMethodsModel PaymentMethodModel { get; set; }
    }
}
