/*
 * Carries a PaymentsFilter to the service and returns one SummaryModel for the matching payments.
 * IReturn binds the request to GetSummaryPaymentsResponse so typed ServiceStack clients know what
 * comes back.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request for the summary of the payments that match a filter.
    /// </summary>
    [Serializable]
    public class GetSummaryPaymentsRequest : IReturn<GetSummaryPaymentsResponse>
    {
        public GetSummaryPaymentsRequest(PaymentsFilter filter)
        {
            Filter = filter;
        }
        public PaymentsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetSummaryPaymentsResponse : ResponseModel
    {
        /// <summary>
        /// The flag handed to ResponseModel is only whether currModel is non-null. A null summary
        /// passes false and is stored as null.
        /// </summary>
        public GetSummaryPaymentsResponse(SummaryModel currModel)
            : base(currModel != null)
        {
            SummaryModel = currModel;
        }

        /// <summary>
        /// Error path: the exception and code go to ResponseModel, and SummaryModel stays null.
        /// </summary>
        public GetSummaryPaymentsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SummaryModel SummaryModel { get; set; }
    }
}
