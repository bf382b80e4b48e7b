/*
 * Defines the request that carries printer models for deletion and its response, which holds
 * nothing beyond what it passes to ResponseModel: either a flag or an exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries the restaurant printers to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteRestaurantPrintersRequest : IReturn<DeleteRestaurantPrintersResponse>
    {
        public DeleteRestaurantPrintersRequest(RestaurantPrinterModel[] models)
        {
            RestaurantPrinterModels = models;
        }
        public RestaurantPrinterModel[] RestaurantPrinterModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class DeleteRestaurantPrintersResponse : ResponseModel
    {
        /// <summary>
        /// The flag goes straight to the base class; nothing here ties it to the request's
        /// contents.
        /// </summary>
        public DeleteRestaurantPrintersResponse(bool res)
            : base(res)
        {
        }

        public DeleteRestaurantPrintersResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
