/*
 * Lists printers matching a RestaurantPrintersFilter, the same filter the printer count request
 * takes; the response holds the resulting models.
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
    /// Request for the list of restaurant printers that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantPrintersRequest : IReturn<GetRestaurantPrintersResponse>
    {
        public GetRestaurantPrintersRequest(RestaurantPrintersFilter filter)
        {
            // Keeps the filter reference as passed; nothing here checks it.
            Filter = filter;
        }
        public RestaurantPrintersFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantPrintersResponse : ResponseModel
    {
        /// <summary>
        /// The test is models != null, so an empty printer list still passes true.
        /// </summary>
        public GetRestaurantPrintersResponse(RestaurantPrinterModel[] models)
            : base(models != null)
        {
            RestaurantPrinterModels = models;
        }

        public GetRestaurantPrintersResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Stays null after the exception constructor.
        /// </summary>
        public RestaurantPrinterModel[] RestaurantPrinterModels { get; set; }
    }
}
