/*
 * Sends an order ID with several payment models to the service and gets an array of payment models
 * back, or an exception and error code on failure.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that pays a restaurant order in several payments.
    /// </summary>
    [Serializable]
    public class SplitPaymentRequest : IReturn<SplitPaymentResponse>
    {
        public SplitPaymentRequest(long orderId, RestaurantOrderPaymentModel[] models)
        {
            OrderID = orderId;
            // The payment array is stored as given; nothing here checks for null or empty input,
            // or that the parts add up to any total.
            RestaurantOrderPaymentModels = models;
        }
        public long OrderID { get; set; }
        public RestaurantOrderPaymentModel[] RestaurantOrderPaymentModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class SplitPaymentResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array sends false to the base; an empty array still counts as a result.
        /// </summary>
        public SplitPaymentResponse(RestaurantOrderPaymentModel[] models)
            : base(models != null)
        {
            RestaurantOrderPaymentModels = models;
        }

        public SplitPaymentResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantOrderPaymentModel[] RestaurantOrderPaymentModels { get; set; }
    }
}
