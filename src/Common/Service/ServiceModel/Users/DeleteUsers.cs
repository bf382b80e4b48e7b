/*
 * Request and response pair for deleting several users in one call; the response carries only what
 * ResponseModel holds.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.User.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.User.Request
{
    /// <summary>
    /// Request that carries the users to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteUsersRequest : IReturn<DeleteUsersResponse>
    {
        /// <summary>
        /// The array is kept as passed, without checks for null, empty or repeated users.
        /// </summary>
        public DeleteUsersRequest(UserModel[] userModels)
        {
            UserModels = userModels;
        }
        public UserModel[] UserModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.User.Response
{
    [Serializable]
    public class DeleteUsersResponse : ResponseModel
    {
        /// <summary>
        /// The bool goes straight to ResponseModel.
        /// </summary>
        public DeleteUsersResponse(bool res)
            : base(res)
        {
        }

        public DeleteUsersResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
