/*
 * Lists order payments selected by a RestaurantOrderPaymentsFilter; the request carries only the
 * filter, and the response wraps the payment models, with its flag set by whether that array is
 * non-null.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the list of restaurant order payments that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantOrderPaymentsRequest : IReturn<GetRestaurantOrderPaymentsResponse>
    {
        public GetRestaurantOrderPaymentsRequest(RestaurantOrderPaymentsFilter filter)
        {
            Filter = filter;
        }
        public RestaurantOrderPaymentsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantOrderPaymentsResponse : ResponseModel
    {
        /// <summary>
        /// A zero-length array still passes true; only null passes false.
        /// </summary>
        public GetRestaurantOrderPaymentsResponse(RestaurantOrderPaymentModel[] models)
            : base(models != null)
        {
            RestaurantOrderPaymentModels = models;
        }

        /// <summary>
        /// RestaurantOrderPaymentModels stays null here, so check it before iterating.
        /// </summary>
        public GetRestaurantOrderPaymentsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantOrderPaymentModel[] RestaurantOrderPaymentModels { get; set; }
    }
}
