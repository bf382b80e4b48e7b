/*
 * Request and response pair for counting users that match a UsersFilter, the same filter type
 * GetUsersRequest takes.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.User.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.User.Request
{
    /// <summary>
    /// Request for the number of users that match a filter.
    /// </summary>
    [Serializable]
    public class GetUsersCountRequest : IReturn<GetUsersCountResponse>
    {
        public GetUsersCountRequest(UsersFilter filter)
        {
            Filter = filter;
        }
        public UsersFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.User.Response
{
    [Serializable]
    public class GetUsersCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives Count 0 and false for ResponseModel, while 12 gives Count 12 and
        /// true, so a zero Count can mean either case.
        /// </summary>
        public GetUsersCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetUsersCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
