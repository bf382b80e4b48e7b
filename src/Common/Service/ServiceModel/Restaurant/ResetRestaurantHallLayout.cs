/*
 * Asks the service to reset the table layout of one hall, given by hall ID; the response holds
 * only the outcome, from a bool or an exception and error code.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Restaurant.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Restaurant.Request
{
    /// <summary>
    /// Request that resets the table layout of a hall.
    /// </summary>
    [Serializable]
    public class ResetRestaurantHallLayoutRequest : IReturn<ResetRestaurantHallLayoutResponse>
    {
        public ResetRestaurantHallLayoutRequest(long hallId)
        {
            HallID = hallId;
        }
        public long HallID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Restaurant.Response
{
    [Serializable]
    public class ResetRestaurantHallLayoutResponse : ResponseModel
    {
        /// <summary>
        /// The bool goes straight to the base and is the only result a caller reads.
        /// </summary>
        public ResetRestaurantHallLayoutResponse(bool res)
            : base(res)
        {
        }

        public ResetRestaurantHallLayoutResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
