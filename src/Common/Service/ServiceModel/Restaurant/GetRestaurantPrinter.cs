/*
 * Fetches one printer by ID; the response flag follows from whether the printer model is null.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for a single restaurant printer, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetRestaurantPrinterRequest : IReturn<GetRestaurantPrinterResponse>
    {
        public GetRestaurantPrinterRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantPrinterResponse : ResponseModel
    {
        /// <summary>
        /// Not found shows up as a null model: the base gets false and RestaurantPrinterModel is
        /// null.
        /// </summary>
        public GetRestaurantPrinterResponse(RestaurantPrinterModel model)
            : base(model != null)
        {
            RestaurantPrinterModel = model;
        }

        /// <summary>
        /// This path also leaves the model null, so a null model alone does not say which
        /// constructor built the response.
        /// </summary>
        public GetRestaurantPrinterResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantPrinterModel RestaurantPrinterModel { get; set; }
    }
}
