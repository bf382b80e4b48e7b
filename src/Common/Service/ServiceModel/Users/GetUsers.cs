/*
 * Request and response pair for listing users by a UsersFilter; IReturn links the request to
 * GetUsersResponse, which carries the matching UserModel array.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.User.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.User.Request
{
    /// <summary>
    /// Request for the list of users that match a filter.
    /// </summary>
    [Serializable]
    public class GetUsersRequest : IReturn<GetUsersResponse>
    {
        public GetUsersRequest(UsersFilter filter)
        {
            Filter = filter;
        }
        public UsersFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.User.Response
{
    [Serializable]
    public class GetUsersResponse : ResponseModel
    {
        /// <summary>
        /// Any non-null array, even an empty one, gives true to ResponseModel; a null array gives
        /// false and leaves UserModels null.
        /// </summary>
        public GetUsersResponse(UserModel[] userModels)
            : base(userModels != null)
        {
            UserModels = userModels;
        }

        public GetUsersResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public UserModel[] UserModels { get; set; }
    }
}
