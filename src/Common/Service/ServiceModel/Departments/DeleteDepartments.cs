/*
 * Sends an array of DepartmentModel entries for deletion and returns only the success flag given
 * to ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Departments.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Departments
{
    /// <summary>
    /// Request that carries the departments to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteDepartmentsRequest : IReturn<DeleteDepartmentsResponse>
    {
        /// <summary>
        /// Stored as given; null and empty arrays are not rejected here.
        /// </summary>
        public DeleteDepartmentsRequest(DepartmentModel[] departmentModels)
        {
            DepartmentModels = departmentModels;
        }
        public DepartmentModel[] DepartmentModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Departments.Response
{
    [Serializable]
    public class DeleteDepartmentsResponse : ResponseModel
    {
        /// <summary>
        /// res goes unchanged to ResponseModel; no deleted entries come back.
        /// </summary>
        public DeleteDepartmentsResponse(bool res)
            : base(res)
        {
        }

        public DeleteDepartmentsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
