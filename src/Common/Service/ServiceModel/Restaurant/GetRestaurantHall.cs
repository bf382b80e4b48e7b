/*
 * Looks up one hall by numeric ID; the response works out its flag from whether a model came back,
 * instead of taking it as an argument.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for a single restaurant hall, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetRestaurantHallRequest : IReturn<GetRestaurantHallResponse>
    {
        public GetRestaurantHallRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantHallResponse : ResponseModel
    {
        /// <summary>
        /// A null model gives base(false) and leaves RestaurantHallModel null; any non-null model
        /// gives base(true).
        /// </summary>
        public GetRestaurantHallResponse(RestaurantHallModel model)
            : base(model != null)
        {
            RestaurantHallModel = model;
        }

        /// <summary>
        /// RestaurantHallModel is left null on this path.
        /// </summary>
        public GetRestaurantHallResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantHallModel RestaurantHallModel { get; set; }
    }
}
