/*
 * Request and response pair for deleting several VAT rates in one call; the response holds no data
 * beyond ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Vat.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Vat
{
    /// <summary>
    /// Request that carries the VAT rates to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteVatsRequest : IReturn<DeleteVatsResponse>
    {
        /// <summary>
        /// The array is stored as given; null or empty input is not rejected here.
        /// </summary>
        public DeleteVatsRequest(VatModel[] vatModels)
        {
            VatModels = vatModels;
        }
        public VatModel[] VatModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Vat.Response
{
    [Serializable]
    public class DeleteVatsResponse : ResponseModel
    {
        /// <summary>
        /// The bool is handed to ResponseModel unchanged.
        /// </summary>
        public DeleteVatsResponse(bool res)
            : base(res)
        {
        }

        public DeleteVatsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
