/*
 * Defines the count query for payment methods, using the same PaymentMethodsFilter type as the
 * list query.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request for the number of payment methods that match a filter.
    /// </summary>
    [Serializable]
    public class GetPaymentMethodsCountRequest : IReturn<GetPaymentMethodsCountResponse>
    {
        public GetPaymentMethodsCountRequest(PaymentMethodsFilter filter)
        {
            Filter = filter;
        }
        public PaymentMethodsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetPaymentMethodsCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives flag false and Count 0, while 7 gives true and 7. A real 0 gives true
        /// and 0, so read the flag rather than Count to detect failure.
        /// </summary>
        public GetPaymentMethodsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetPaymentMethodsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
