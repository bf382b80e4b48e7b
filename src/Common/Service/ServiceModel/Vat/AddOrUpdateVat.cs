/*
 * Request and response pair for creating or saving one VAT rate: the request wraps a VatModel, and
 * the response carries a VatModel back.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Vat.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Vat
{
    /// <summary>
    /// Request that carries one VAT rate to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateVatRequest : IReturn<AddOrUpdateVatResponse>
    {
        public AddOrUpdateVatRequest(VatModel vatModel)
        {
            VatModel = vatModel;
        }
        public VatModel VatModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Vat.Response
{
    [Serializable]
    public class AddOrUpdateVatResponse : ResponseModel
    {
        /// <summary>
        /// ResponseModel gets true only for a non-null model; null gives false and leaves VatModel
        /// null.
        /// </summary>
        public AddOrUpdateVatResponse(VatModel vatModel)
            : base(vatModel != null)
        {
            VatModel = vatModel;
        }

        /// <summary>
        /// On the error path, the exception and its code go to ResponseModel and VatModel stays
        /// null.
        /// </summary>
        public AddOrUpdateVatResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public VatModel VatModel { get; set; }
    }
}
