/*
 * Counts printers matching a filter and returns the number along with a flag saying whether a
 * count was produced.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the number of restaurant printers that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantPrintersCountRequest : IReturn<GetRestaurantPrintersCountResponse>
    {
        public GetRestaurantPrintersCountRequest(RestaurantPrintersFilter filter)
        {
            Filter = filter;
        }
        public RestaurantPrintersFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantPrintersCountResponse : ResponseModel
    {
        public GetRestaurantPrintersCountResponse(int? count)
            : base(count.HasValue)
        {
            // For example, count 3 gives true and Count 3; null gives false and Count 0 through
            // GetValueOrDefault.
            Count = count.GetValueOrDefault();
        }

        public GetRestaurantPrintersCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Holds 0 both for a real zero and for a missing count; the flag tells the two apart.
        /// </summary>
        public int Count { get; set; }
    }
}
