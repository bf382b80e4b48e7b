/*
 * Carries a StatisticType, two nullable dates and a StatisticsFilter to the server and gets back
 * an array of StatisticModel. The request keeps each input as given.
 */
using System;
using Common.Enum;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Documents.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Documents.Request
{
    /// <summary>
    /// Request for the statistics of one type between two optional dates, narrowed by a filter.
    /// </summary>
    [Serializable]
    public class GetStatisticsRequest : IReturn<GetStatisticsResponse>
    {
        /// <summary>
        /// Neither date is required, and the constructor does not compare fromDate with toDate, so
        /// a null or reversed range is sent exactly as passed.
        /// </summary>
        public GetStatisticsRequest(StatisticType statisticType, DateTime? fromDate, DateTime? toDate, StatisticsFilter filter)
        {
            StatisticType = statisticType;
            FromDate = fromDate;
            ToDate = toDate;
            Filter = filter;
        }
        public StatisticType StatisticType { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public StatisticsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Documents.Response
{
    [Serializable]
    public class GetStatisticsResponse : ResponseModel
    {
        /// <summary>
        /// A null array gives false to the base; an empty one gives true.
        /// </summary>
        public GetStatisticsResponse(StatisticModel[] currModels)
            : base(currModels != null)
        {
            StatisticModels = currModels;
        }

        public GetStatisticsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public StatisticModel[] StatisticModels { get; set; }
    }
}
