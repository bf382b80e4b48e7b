/*
 * Request and response pair for listing VAT rates by a VatFilter; IReturn links the request to
 * GetVatsResponse, which holds the matching VatModel array.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Vat.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Vat
{
    /// <summary>
    /// Request for the list of VAT rates that match a filter.
    /// </summary>
    [Serializable]
    public class GetVatsRequest : IReturn<GetVatsResponse>
    {
        public GetVatsRequest(VatFilter filter)
        {
            Filter = filter;
        }
        public VatFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Vat.Response
{
    [Serializable]
    public class GetVatsResponse : ResponseModel
    {
        /// <summary>
        /// An empty array still passes true to ResponseModel; only null passes false and leaves
        /// VatModels null.
        /// </summary>
        public GetVatsResponse(VatModel[] vatModels)
            : base(vatModels != null)
        {
            VatModels = vatModels;
        }

        public GetVatsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public VatModel[] VatModels { get; set; }
    }
}
