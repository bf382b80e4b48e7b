/*
 * Asks how many groups match a filter, and the response carries the number as an int.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Groups
{
    /// <summary>
    /// Request for the number of groups that match a filter.
    /// </summary>
    [Serializable]
    public class GetGroupsCountRequest : IReturn<GetGroupsCountResponse>
    {
        public GetGroupsCountRequest(GroupsFilter filter)
        {
            Filter = filter;
        }
        public GroupsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetGroupsCountResponse : ResponseModel
    {
        /// <summary>
        /// For null, Count becomes 0 and the base gets false, and for 7, Count is 7 and the base
        /// gets true.
        /// </summary>
        public GetGroupsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetGroupsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
