/*
 * Sends one DepartmentModel to be created or saved and returns a DepartmentModel; the response
 * sits in the Response namespace, which the using above imports so IReturn can name it.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Departments.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Departments
{
    /// <summary>
    /// Request that carries one department to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateDepartmentRequest : IReturn<AddOrUpdateDepartmentResponse>
    {
        public AddOrUpdateDepartmentRequest(DepartmentModel departmentModel)
        {
            DepartmentModel = departmentModel;
        }
        public DepartmentModel DepartmentModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Departments.Response
{
    [Serializable]
    public class AddOrUpdateDepartmentResponse : ResponseModel
    {
        /// <summary>
        /// A null model passes false to ResponseModel and leaves DepartmentModel null; a non-null
        /// model passes true.
        /// </summary>
        public AddOrUpdateDepartmentResponse(DepartmentModel departmentModel)
            : base(departmentModel != null)
        {
            DepartmentModel = departmentModel;
        }

        /// <summary>
        /// DepartmentModel stays null on this path.
        /// </summary>
        public AddOrUpdateDepartmentResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public DepartmentModel DepartmentModel { get; set; }
    }
}
