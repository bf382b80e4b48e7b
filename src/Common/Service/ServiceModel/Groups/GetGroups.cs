/*
 * Fetches the groups that match a filter and returns them as an array in GetGroupsResponse.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Groups
{
    /// <summary>
    /// Request for the list of groups that match a filter.
    /// </summary>
    [Serializable]
    public class GetGroupsRequest : IReturn<GetGroupsResponse>
    {
        public GetGroupsRequest(GroupsFilter filter)
        {
            Filter = filter;
        }
        public GroupsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetGroupsResponse : ResponseModel
    {
        /// <summary>
        /// Only null hands false to the base, so an empty array of groups still counts as a result.
        /// </summary>
        public GetGroupsResponse(GroupsModel[] groupsModels)
            : base(groupsModels != null)
        {
            GroupsModels = groupsModels;
        }

        public GetGroupsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public GroupsModel[] GroupsModels { get; set; }
    }
}
