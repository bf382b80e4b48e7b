/*
 * Defines the filtered list query for payment types. The request holds a PaymentTypeFilter, the
 * same type the count query takes. The response exposes the matching array as PaymentTypes.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.PaymentMethod
{
    /// <summary>
    /// Request for the list of payment types that match a filter.
    /// </summary>
    [Serializable]
    public class GetPaymentTypesRequest : IReturn<GetPaymentTypesResponse>
    {
        public GetPaymentTypesRequest(PaymentTypeFilter filter)
        {
            Filter = filter;
        }
        public PaymentTypeFilter Filter { get; set; }
    }


    [Serializable]
    public class GetPaymentTypesResponse : ResponseModel
    {
        /// <summary>
        /// Success depends only on the array being non-null; an empty array for no matches still
        /// counts as success.
        /// </summary>
        public GetPaymentTypesResponse(PaymentTypesModel[] currModels)
            : base(currModels != null)
        {
            PaymentTypes = currModels;
        }

        public GetPaymentTypesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PaymentTypesModel[] PaymentTypes { get; set; }
    }
}
