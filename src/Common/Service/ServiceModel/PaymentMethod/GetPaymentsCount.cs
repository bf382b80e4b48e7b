/*
 * Defines the ServiceStack request and response used to count the payments that match a
 * PaymentsFilter. The IReturn marker ties the request to GetPaymentsCountResponse. That response
 * turns either a nullable count or an exception into the shared ResponseModel shape.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request for the number of payments that match a filter.
    /// </summary>
    [Serializable]
    public class GetPaymentsCountRequest : IReturn<GetPaymentsCountResponse>
    {
        public GetPaymentsCountRequest(PaymentsFilter filter)
        {
            Filter = filter;
        }
        public PaymentsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetPaymentsCountResponse : ResponseModel
    {
        /// <summary>
        /// count.HasValue becomes the base flag, and GetValueOrDefault maps null to 0. For example,
        /// null passes false and leaves Count at 0, while 5 passes true and sets Count to 5.
        /// </summary>
        public GetPaymentsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetPaymentsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// A plain int, so a missing count and a real zero both read 0 and differ only in the base
        /// flag.
        /// </summary>
        public int Count { get; set; }
    }
}
