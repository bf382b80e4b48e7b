/*
 * Wraps the group operations. The get methods unwrap the model or model array from the response,
 * the count method returns a plain int, and add-or-update and delete return the whole response.
 * Every method catches any exception, logs it and returns null or 0.
 */
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Groups;

namespace Client.Services
{
    public partial class Service
    {
        public GroupsModel GetGroup(long id, bool withLine)
        {
            try
            {
                var requestResult = _service.EncryptedClient.Post(new GetGroupRequest(id, withLine));
                // Only the `GroupModel` field is returned; a null response would throw here and be
                // turned into null by the catch.
                return requestResult.GroupModel;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public GroupsModel[] GetGroups(GroupsFilter filter)
        {
            try
            {
                var requestResult = _service.EncryptedClient.Post(new GetGroupsRequest(filter));
                // Returns the array field, so on failure callers get null rather than an empty
                // array.
                return requestResult.GroupsModels;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public int GetGroupsCount(GroupsFilter filter)
        {
            try
            {
                var requestResult = _service.EncryptedClient.Post(new GetGroupsCountRequest(filter));
                return requestResult.Count;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                // A failure and a filter with no matches both return 0.
                return 0;
            }
        }


        public AddOrUpdateGroupsResponse AddOrUpdateGroup(GroupsModel groupsModel)
        {
            try
            {
                return _service.EncryptedClient.Post(new AddOrUpdateGroupsRequest(groupsModel));
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public DeleteGroupsResponse DeleteGroups(long[] groupsIDs)
        {
            try
            {
                return _service.EncryptedClient.Post(new DeleteGroupsRequest(groupsIDs));
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
    }
}
