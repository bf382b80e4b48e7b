/*
 * Carries one group to the service to be saved and returns the saved group, or an exception with a
 * code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Groups
{
    /// <summary>
    /// Request that carries one group to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateGroupsRequest : IReturn<AddOrUpdateGroupsResponse>
    {
        public AddOrUpdateGroupsRequest(GroupsModel groupsModel)
        {
            GroupsModel = groupsModel;
        }
        public GroupsModel GroupsModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdateGroupsResponse : ResponseModel
    {
        /// <summary>
        /// A null group hands false to the base and a non-null one true, and the model is stored in
        /// both cases.
        /// </summary>
        public AddOrUpdateGroupsResponse(GroupsModel groupsModel)
            : base(groupsModel != null)
        {
            GroupsModel = groupsModel;
        }

        public AddOrUpdateGroupsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public GroupsModel GroupsModel { get; set; }
    }
}
