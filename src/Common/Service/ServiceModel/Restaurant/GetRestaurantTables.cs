/*
 * Lists restaurant tables matching a RestaurantTablesFilter, the same filter type the table count
 * request uses, and returns the models as an array.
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
    /// Request for the list of restaurant tables that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantTablesRequest : IReturn<GetRestaurantTablesResponse>
    {
        public GetRestaurantTablesRequest(RestaurantTablesFilter filter)
        {
            Filter = filter;
        }
        public RestaurantTablesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantTablesResponse : ResponseModel
    {
        /// <summary>
        /// The flag tests only for null, so an empty table list passes true; the array is stored
        /// without copying.
        /// </summary>
        public GetRestaurantTablesResponse(RestaurantTableModel[] models)
            : base(models != null)
        {
            RestaurantTableModels = models;
        }

        /// <summary>
        /// The array stays null on this path.
        /// </summary>
        public GetRestaurantTablesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RestaurantTableModel[] RestaurantTableModels { get; set; }
    }
}
