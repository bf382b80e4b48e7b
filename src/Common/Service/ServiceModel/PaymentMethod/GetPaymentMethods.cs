/*
 * Defines the filtered list query for payment methods. The request holds a PaymentMethodsFilter,
 * the same type the count query takes. The response exposes the matching array as PayemMethods,
 * the name callers must read.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request for the list of payment methods that match a filter.
    /// </summary>
    [Serializable]
    public class GetPaymentMethodsRequest : IReturn<GetPaymentMethodsResponse>
    {
        public GetPaymentMethodsRequest(PaymentMethodsFilter filter)
        {
            Filter = filter;
        }
        public PaymentMethodsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetPaymentMethodsResponse : ResponseModel
    {
        /// <summary>
        /// Success depends only on the array being non-null, so an empty array with no matches
        /// still sets the flag true.
        /// </summary>
        public GetPaymentMethodsResponse(PaymentMethodsModel[] currModels)
            : base(currModels != null)
        {
            PayemMethods = currModels;
        }

        public GetPaymentMethodsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PaymentMethodsModel[] PayemMethods { get; set; }
    }
}
