/*
 * Defines the count query for nations: the request carries a NationsFilter and the response
 * returns a single integer, or an exception and code.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Nation
{
    /// <summary>
    /// Request for the number of nations that match a filter.
    /// </summary>
    [Serializable]
    public class GetNationsCountRequest : IReturn<GetNationsCountResponse>
    {
        public GetNationsCountRequest(NationsFilter filter)
        {
            Filter = filter;
        }
        public NationsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetNationsCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count sets the flag false and Count to 0, while 5 sets true and 5. A real count
        /// of 0 also gives Count 0 but with the flag true, so read the flag, not Count, to detect
        /// failure.
        /// </summary>
        public GetNationsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetNationsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
