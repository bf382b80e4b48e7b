/*
 * Fetches, counts, saves and deletes users as encrypted posts through the shared client manager.
 * Every method catches all exceptions, logs them and returns null, 0 or false.
 */
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.User;
using Common.Service.ServiceModel.User.Request;
using System;
using Common.Service.ServiceModel.User.Response;

namespace Client.Services
{
    public partial class Service
    {
        /// <summary>
        /// Returns the response's user array, or null when the call throws.
        /// </summary>
        public UserModel[] GetUsers(UsersFilter usersFilter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetUsersRequest(usersFilter));
                return response.UserModels;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }
        /// <summary>
        /// The filter's paging fields are ignored only if the server ignores them. A 0 result may
        /// mean a failure as well as an empty match.
        /// </summary>
        public int GetUsersCount(UsersFilter usersFilter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetUsersCountRequest(usersFilter));
                return response.Count;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return 0;
            }
        }
        public UserModel AddOrUpdate(UserModel userModel)
        {
            try
            {
                // The saved user is read from the response object, not echoed from the argument.
                var result = _service.EncryptedClient.Post(new AddOrUpdateUserRequest(userModel))
                    .UserModel;
                return result;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public bool DeleteUsers(UserModel[] userModels)
        {
            try
            {
                // One request carries every user in the array, and its single Result flag is
                // returned.
                var result = _service.EncryptedClient.Post(new DeleteUsersRequest(userModels))
                    .Result;
                return result;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        }
    }
}
