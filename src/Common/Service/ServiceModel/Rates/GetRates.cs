/*
 * Lists the instalments (RatesModel) that match a RatesFilter. The response wraps the array
 * together with a presence flag for ResponseModel.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Rates
{
    /// <summary>
    /// Request for the list of instalments that match a filter.
    /// </summary>
    [Serializable]
    public class GetRatesRequest : IReturn<GetRatesResponse>
    {
        public GetRatesRequest(RatesFilter filter)
        {
            Filter = filter;
        }
        public RatesFilter Filter { get; set; }
    }


    [Serializable]
    public class GetRatesResponse : ResponseModel
    {
        /// <summary>
        /// An empty array passes true; only null passes false.
        /// </summary>
        public GetRatesResponse(RatesModel[] currModels)
            : base(currModels != null)
        {
            RatesModels = currModels;
        }

        /// <summary>
        /// Error constructor; RatesModels stays null.
        /// </summary>
        public GetRatesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public RatesModel[] RatesModels { get; set; }
    }
}
