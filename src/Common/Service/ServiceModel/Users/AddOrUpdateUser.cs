/*
 * Request and response pair for creating or saving one user; both sit under the User namespace,
 * the request in User.Request and the response in User.Response, each holding a UserModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.User.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.User.Request
{
    /// <summary>
    /// Request that carries one user to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateUserRequest : IReturn<AddOrUpdateUserResponse>
    {
        public AddOrUpdateUserRequest(UserModel userModel)
        {
            UserModel = userModel;
        }
        public UserModel UserModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.User.Response
{
    [Serializable]
    public class AddOrUpdateUserResponse : ResponseModel
    {
        /// <summary>
        /// ResponseModel gets true only when a user model comes back; a null model gives false and
        /// leaves UserModel null.
        /// </summary>
        public AddOrUpdateUserResponse(UserModel userModel)
            : base(userModel != null)
        {
            UserModel = userModel;
        }

        public AddOrUpdateUserResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public UserModel UserModel { get; set; }
    }
}
