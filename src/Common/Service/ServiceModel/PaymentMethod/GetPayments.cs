/*
 * Defines the filtered list query for payments. The request holds a PaymentsFilter. The response
 * returns the matching PaymentsModel array, or an exception and code.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request for the list of payments that match a filter.
    /// </summary>
    [Serializable]
    public class GetPaymentsRequest : IReturn<GetPaymentsResponse>
    {
        public GetPaymentsRequest(PaymentsFilter filter)
        {
            Filter = filter;
        }
        public PaymentsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetPaymentsResponse : ResponseModel
    {
        /// <summary>
        /// A non-null array sets the success flag true, even an empty one; only null sets it false.
        /// </summary>
        public GetPaymentsResponse(PaymentsModel[] currModels)
            : base(currModels != null)
        {
            PaymentsModels = currModels;
        }

        public GetPaymentsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PaymentsModel[] PaymentsModels { get; set; }
    }
}
