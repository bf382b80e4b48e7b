/*
 * Fetches one restaurant table by ID; the response derives its flag from whether a table model was
 * supplied.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for a single restaurant table, looked up by its ID.
    /// </summary>
    [Serializable]
    public class GetRestaurantTableRequest : IReturn<GetRestaurantTableResponse>
    {
        public GetRestaurantTableRequest(long id)
        {
            ID = id;
        }
        public long ID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantTableResponse : ResponseModel
    {
        /// <summary>
        /// Null gives base(false) and a null RestaurantTableModel; a non-null model gives
        /// base(true).
        /// </summary>
        public GetRestaurantTableResponse(RestaurantTableModel model)
            : base(model != null)
        {
            RestaurantTableModel = model;
        }

        /// <summary>
        /// The table model is left unset, and so null, on this path.
        /// </summary>
        public GetRestaurantTableResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantTableModel RestaurantTableModel { get; set; }
    }
}
