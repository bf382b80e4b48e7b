/*
 * Sends scale PLU data for import: the request carries a PluImportModel. The reply holds no data
 * beyond what it hands to ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request that carries scale PLU data to be imported.
    /// </summary>
    [Serializable]
    public class ImportItemPluRequest : IReturn<ImportItemPluResponse>
    {
        public ImportItemPluRequest(PluImportModel pluImportModel)
        {
            PluImportModel = pluImportModel;
        }
        public PluImportModel PluImportModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class ImportItemPluResponse : ResponseModel
    {
        /// <summary>
        /// Forwards res unchanged; callers get no other result from this reply.
        /// </summary>
        public ImportItemPluResponse(bool res)
            : base(res)
        {
        }

        public ImportItemPluResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
