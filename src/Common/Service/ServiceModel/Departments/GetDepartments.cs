/*
 * Sends a DepartmentFilter and returns the matching DepartmentModel array; IReturn ties the
 * request to a response declared in the imported Response namespace.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Departments.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Departments
{
    /// <summary>
    /// Request for the list of departments that match a filter.
    /// </summary>
    [Serializable]
    public class GetDepartmentsRequest : IReturn<GetDepartmentsResponse>
    {
        public GetDepartmentsRequest(DepartmentFilter filter)
        {
            Filter = filter;
        }
        public DepartmentFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Departments.Response
{
    [Serializable]
    public class GetDepartmentsResponse : ResponseModel
    {
        /// <summary>
        /// Only a null array passes false to ResponseModel; an empty array is a successful reply
        /// with no entries.
        /// </summary>
        public GetDepartmentsResponse(DepartmentModel[] departmentModels)
            : base(departmentModels != null)
        {
            DepartmentModels = departmentModels;
        }

        /// <summary>
        /// Leaves the array null.
        /// </summary>
        public GetDepartmentsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DepartmentModel[] DepartmentModels { get; set; }
    }
}
