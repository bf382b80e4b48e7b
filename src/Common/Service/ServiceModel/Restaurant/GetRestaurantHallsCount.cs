/*
 * Counts halls matching a filter; the response turns a nullable count into a flag plus a plain
 * int.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request for the number of restaurant halls that match a filter.
    /// </summary>
    [Serializable]
    public class GetRestaurantHallsCountRequest : IReturn<GetRestaurantHallsCountResponse>
    {
        public GetRestaurantHallsCountRequest(RestaurantHallsFilter filter)
        {
            Filter = filter;
        }
        public RestaurantHallsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class GetRestaurantHallsCountResponse : ResponseModel
    {
        public GetRestaurantHallsCountResponse(int? count)
            : base(count.HasValue)
        {
            // GetValueOrDefault maps null to 0, so a null count gives base(false) and Count 0,
            // while a count of 0 gives base(true) and Count 0; read the flag to tell them apart.
            Count = count.GetValueOrDefault();
        }

        public GetRestaurantHallsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
