/*
 * Defines the count query for payment types, using the same PaymentTypeFilter type as the list
 * query.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request for the number of payment types that match a filter.
    /// </summary>
    [Serializable]
    public class GetPaymentTypesCountRequest : IReturn<GetPaymentTypesCountResponse>
    {
        public GetPaymentTypesCountRequest(PaymentTypeFilter filter)
        {
            Filter = filter;
        }
        public PaymentTypeFilter Filter { get; set; }
    }


    [Serializable]
    public class GetPaymentTypesCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives flag false and Count 0, while 4 gives true and 4. A real 0 gives true
        /// and 0, so only the flag separates failure from an empty result.
        /// </summary>
        public GetPaymentTypesCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetPaymentTypesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
