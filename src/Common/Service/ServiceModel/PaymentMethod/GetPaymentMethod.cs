/*
 * Defines a fetch of a single payment method by its numeric ID. The response returns the
 * PaymentMethodsModel, or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request for a single payment method, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetPaymentMethodRequest : IReturn<GetPaymentMethodResponse>
    {
        /// <summary>
        /// The ID is stored without a range check, so 0 or a negative value passes through
        /// unchanged.
        /// </summary>
        public GetPaymentMethodRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }


    [Serializable]
    public class GetPaymentMethodResponse : ResponseModel
    {
        /// <summary>
        /// A null model sets the success flag false and leaves PaymentMethodsModel null.
        /// </summary>
        public GetPaymentMethodResponse(PaymentMethodsModel currModel)
            : base(currModel != null)
        {
            PaymentMethodsModel = currModel;
        }

        public GetPaymentMethodResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PaymentMethodsModel PaymentMethodsModel { get; set; }
    }
}
