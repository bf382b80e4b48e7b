/*
 * Fetches export rows for a device: the request names a DeviceImportType enum value, and the reply
 * carries an ItemForExportDeviceModel array, passing whether it is non-null to its ResponseModel
 * base. IReturn links the two, so a ServiceStack client that sends the request gets the reply type
 * back.
 */
using System;
using Common.Enum;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request for the item rows to export to a device of the given type.
    /// </summary>
    [Serializable]
    public class GetItemForExportDeviceRequest : IReturn<GetItemForExportDeviceResponse>
    {
        public GetItemForExportDeviceRequest(DeviceImportType deviceImportType)
        {
            DeviceImportType = deviceImportType;
        }
        public DeviceImportType DeviceImportType { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemForExportDeviceResponse : ResponseModel
    {
        /// <summary>
        /// An empty array passes true; only null passes false.
        /// </summary>
        public GetItemForExportDeviceResponse(ItemForExportDeviceModel[] itemForExportDeviceModels)
            : base(itemForExportDeviceModels != null)
        {
            ItemForExportDeviceModels = itemForExportDeviceModels;
        }

        /// <summary>
        /// On this error path the exception and code go to the base, and the array property stays
        /// null.
        /// </summary>
        public GetItemForExportDeviceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemForExportDeviceModel[] ItemForExportDeviceModels { get; set; }
    }
}
