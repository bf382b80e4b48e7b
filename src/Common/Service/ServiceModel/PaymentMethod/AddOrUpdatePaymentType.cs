/*
 * Defines the create-or-save exchange for one payment type. The request wraps a PaymentTypesModel.
 * The response returns the resulting model under the same property name, or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request that carries one payment type to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdatePaymentTypeRequest : IReturn<AddOrUpdatePaymentTypeResponse>
    {
        public AddOrUpdatePaymentTypeRequest(PaymentTypesModel paymentTypesModel)
        {
            PaymentTypesModel = paymentTypesModel;
        }
        public PaymentTypesModel PaymentTypesModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdatePaymentTypeResponse : ResponseModel
    {
        /// <summary>
        /// The success flag is true only for a non-null model; null leaves the property unset and
        /// the flag false.
        /// </summary>
        public AddOrUpdatePaymentTypeResponse(PaymentTypesModel currModel)
            : base(currModel != null)
        {
            PaymentTypesModel = currModel;
        }

        public AddOrUpdatePaymentTypeResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PaymentTypesModel PaymentTypesModel { get; set; }
    }
}
