/*
 * Defines a fetch of a single payment by its numeric ID. The response returns the PaymentsModel,
 * or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request for a single payment, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetPaymentRequest : IReturn<GetPaymentResponse>
    {
        /// <summary>
        /// The ID is stored without a range check, so 0 or a negative value reaches the handler
        /// unchanged.
        /// </summary>
        public GetPaymentRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }


    [Serializable]
    public class GetPaymentResponse : ResponseModel
    {
        /// <summary>
        /// A null model sets the success flag false.
        /// </summary>
        public GetPaymentResponse(PaymentsModel currModel)
            : base(currModel != null)
        {
            PaymentsModel = currModel;
        }

        public GetPaymentResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PaymentsModel PaymentsModel { get; set; }
    }
}
