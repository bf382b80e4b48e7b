/*
 * Creates or saves one restaurant printer. The request carries a RestaurantPrinterModel, and the
 * response returns the resulting model. It tells ResponseModel whether that model is present, or
 * passes on an exception and a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that carries one restaurant printer to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateRestaurantPrinterRequest : IReturn<AddOrUpdateRestaurantPrinterResponse>
    {
        public AddOrUpdateRestaurantPrinterRequest(RestaurantPrinterModel model)
        {
            RestaurantPrinterModel = model;
        }
        /// <summary>
        /// The response holds the same model type, so the printer comes back in the shape it was
        /// sent.
        /// </summary>
        public RestaurantPrinterModel RestaurantPrinterModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class AddOrUpdateRestaurantPrinterResponse : ResponseModel
    {
        /// <summary>
        /// A null model passes false to the base; any other model passes true.
        /// </summary>
        public AddOrUpdateRestaurantPrinterResponse(RestaurantPrinterModel model)
            : base(model != null)
        {
            RestaurantPrinterModel = model;
        }

        /// <summary>
        /// Error constructor; RestaurantPrinterModel stays null.
        /// </summary>
        public AddOrUpdateRestaurantPrinterResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantPrinterModel RestaurantPrinterModel { get; set; }
    }
}
