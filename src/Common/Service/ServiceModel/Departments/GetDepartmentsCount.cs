/*
 * Counts the DepartmentModel entries that match a DepartmentFilter, the same filter type that
 * GetDepartmentsRequest uses.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Departments.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Departments
{
    /// <summary>
    /// Request for the number of departments that match a filter.
    /// </summary>
    [Serializable]
    public class GetDepartmentsCountRequest : IReturn<GetDepartmentsCountResponse>
    {
        public GetDepartmentsCountRequest(DepartmentFilter filter)
        {
            Filter = filter;
        }
        public DepartmentFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Departments.Response
{
    [Serializable]
    public class GetDepartmentsCountResponse : ResponseModel
    {
        /// <summary>
        /// For example, null passes false and stores 0, and 6 passes true and stores 6, so a Count
        /// of 0 needs the flag to tell an empty result from a failed count.
        /// </summary>
        public GetDepartmentsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetDepartmentsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
