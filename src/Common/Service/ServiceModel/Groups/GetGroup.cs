/*
 * Fetches one group by ID, with a WithLine flag sent alongside, and returns the found group or an
 * exception with a code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Groups
{
    /// <summary>
    /// Request for a single group, looked up by its ID, with or without its lines.
    /// </summary>
    [Serializable]
    public class GetGroupRequest : IReturn<GetGroupResponse>
    {
        public GetGroupRequest(long id, bool withLine)
        {
            ID = id;
            WithLine = withLine;
        }
        public long ID { get; set; }
        public bool WithLine { get; set; }
    }


    [Serializable]
    public class GetGroupResponse : ResponseModel
    {
        /// <summary>
        /// Null hands false to the base and leaves GroupModel null.
        /// </summary>
        public GetGroupResponse(GroupsModel groupModel)
            : base(groupModel != null)
        {
            GroupModel = groupModel;
        }

        public GetGroupResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// Named GroupModel here but GroupsModel in the add-or-update response, so the serialized
        /// property names differ between the two.
        /// </summary>
        public GroupsModel GroupModel { get; set; }
    }
}
