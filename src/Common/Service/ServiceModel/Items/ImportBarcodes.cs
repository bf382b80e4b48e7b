/*
 * Sends barcodes for import: the request carries one BarcodeImportModel. The reply carries no
 * data, only the bool, or the exception and code, that it hands to ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request that carries item barcodes to be imported.
    /// </summary>
    [Serializable]
    public class ImportBarcodesRequest : IReturn<ImportBarcodesResponse>
    {
        public ImportBarcodesRequest(BarcodeImportModel barcodeImportModel)
        {
            BarcodeImportModel = barcodeImportModel;
        }
        public BarcodeImportModel BarcodeImportModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class ImportBarcodesResponse : ResponseModel
    {
        /// <summary>
        /// res is forwarded unchanged to the base, and no payload is kept.
        /// </summary>
        public ImportBarcodesResponse(bool res)
            : base(res)
        {
        }

        public ImportBarcodesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
