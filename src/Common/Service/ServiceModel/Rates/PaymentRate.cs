/*
 * Records the payment of one instalment. The request bundles the RatesModel with payment text and
 * a payment date. The response returns a BooleanResponse, the type imported from
 * Common.Model.Internal.
 */
using System;
using Common.Model;
using Common.Model.Internal;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Rates
{
    /// <summary>
    /// Request that records the payment of one instalment, with its payment information and date.
    /// </summary>
    [Serializable]
    public class PaymentRateRequest : IReturn<PaymentRateResponse>
    {
        /// <summary>
        /// All three values are stored as given. DatePayment is a DateTime, so its Kind travels
        /// with it, and no time zone is applied here.
        /// </summary>
        public PaymentRateRequest(RatesModel ratesModel, string paymentInfo, DateTime datePayment)
        {
            RatesModel = ratesModel;
            PaymentInfo = paymentInfo;
            DatePayment = datePayment;
        }
        public RatesModel RatesModel { get; set; }
        public string PaymentInfo { get; set; }
        public DateTime DatePayment { get; set; }
    }


    [Serializable]
    public class PaymentRateResponse : ResponseModel
    {
        /// <summary>
        /// The base flag comes only from boolRes being non-null. Whatever result BooleanResponse
        /// itself holds must be read separately through BoolRes.
        /// </summary>
        public PaymentRateResponse(BooleanResponse boolRes)
            : base(boolRes != null)
        {
            BoolRes = boolRes;
        }

        public PaymentRateResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public BooleanResponse BoolRes { get; set; }
    }
}
