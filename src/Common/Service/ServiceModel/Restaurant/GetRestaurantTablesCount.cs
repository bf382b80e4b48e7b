/*
 * Counts restaurant tables matching a filter; the response carries a flag taken from whether the
 * count had a value, plus the count itself.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the number of restaurant tables that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantTablesCountRequest : IReturn<GetRestaurantTablesCountResponse>
    {
        public GetRestaurantTablesCountRequest(RestaurantTablesFilter filter)
        {
            Filter = filter;
        }
        public RestaurantTablesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantTablesCountResponse : ResponseModel
    {
        public GetRestaurantTablesCountResponse(int? count)
            : base(count.HasValue)
        {
            // Null maps to Count 0 through GetValueOrDefault, so Count 0 with a false flag means
            // no count was produced, not that there are zero tables.
            Count = count.GetValueOrDefault();
        }

        public GetRestaurantTablesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Also reads 0 after the exception constructor.
        /// </summary>
        public int Count { get; set; }
    }
}
