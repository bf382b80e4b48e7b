/*
 * Asks for the SummaryModel of the instalments that match a RatesFilter. The response keeps that
 * single summary and tells ResponseModel whether one came back.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Rates
{
    /// <summary>
    /// Request for the summary of the instalments that match a filter.
    /// </summary>
    [Serializable]
    public class GetSummaryRatesRequest : IReturn<GetSummaryRatesResponse>
    {
        public GetSummaryRatesRequest(RatesFilter filter)
        {
            Filter = filter;
        }
        public RatesFilter Filter { get; set; }
    }


    [Serializable]
    public class GetSummaryRatesResponse : ResponseModel
    {
        /// <summary>
        /// The flag depends only on currModel != null; a null summary is kept as null.
        /// </summary>
        public GetSummaryRatesResponse(SummaryModel currModel)
            : base(currModel != null)
        {
            SummaryModel = currModel;
        }

        /// <summary>
        /// Failure path that forwards the exception and code; SummaryModel stays null.
        /// </summary>
        public GetSummaryRatesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public SummaryModel SummaryModel { get; set; }
    }
}
