/*
 * Defines a fetch of a single payment type by its numeric ID. The response returns the
 * PaymentTypesModel, or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request for a single payment type, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetPaymentTypeRequest : IReturn<GetPaymentTypeResponse>
    {
        /// <summary>
        /// The ID is stored without a range check, so 0 or a negative value reaches the handler
        /// unchanged.
        /// </summary>
        public GetPaymentTypeRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }


    [Serializable]
    public class GetPaymentTypeResponse : ResponseModel
    {
        /// <summary>
        /// A null model sets the success flag false.
        /// </summary>
        public GetPaymentTypeResponse(PaymentTypesModel currModel)
            : base(currModel != null)
        {
            PaymentTypesModel = currModel;
        }

        public GetPaymentTypeResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PaymentTypesModel PaymentTypesModel { get; set; }
    }
}
