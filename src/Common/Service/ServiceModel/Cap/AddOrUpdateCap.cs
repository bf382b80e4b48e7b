/*
 * Sends one CapTableModel to be created or saved and returns a CapTableModel in CapModel, the
 * entry as the service passes it back.
 */
using System;
using Common.Model.Inventory;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Cap
{
    /// <summary>
    /// Request that carries one CAP (postal code) entry to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateCapRequest : IReturn<AddOrUpdateCapResponse>
    {
        public AddOrUpdateCapRequest(CapTableModel capTableModel)
        {
            CapTableModel = capTableModel;
        }
        public CapTableModel CapTableModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdateCapResponse : ResponseModel
    {
        /// <summary>
        /// A null model passes false to ResponseModel; the same type sits under different property
        /// names, CapTableModel in the request and CapModel here.
        /// </summary>
        public AddOrUpdateCapResponse(CapTableModel capModel)
            : base(capModel != null)
        {
            CapModel = capModel;
        }

        public AddOrUpdateCapResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public CapTableModel CapModel { get; set; }
    }
}
