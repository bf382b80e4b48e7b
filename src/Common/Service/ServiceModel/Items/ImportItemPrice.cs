/*
 * Sends prices for import: the request carries a PriceImportModel. The reply holds no data beyond
 * the bool, or the exception and code, that it hands to ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request that carries item prices to be imported.
    /// </summary>
    [Serializable]
    public class ImportItemPriceRequest : IReturn<ImportItemPriceResponse>
    {
        public ImportItemPriceRequest(PriceImportModel priceImportModel)
        {
            PriceImportModel = priceImportModel;
        }
        public PriceImportModel PriceImportModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class ImportItemPriceResponse : ResponseModel
    {
        /// <summary>
        /// res goes straight to the base, and no payload is kept.
        /// </summary>
        public ImportItemPriceResponse(bool res)
            : base(res)
        {
        }

        public ImportItemPriceResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
