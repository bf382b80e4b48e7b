/*
 * Defines the request for the advanced statistics that match a filter, and its response carrying
 * statistic rows, each a date with a count and a total. Result is true for any non-null array,
 * empty included. It is false for null or when the response is built from an exception with its
 * message and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;
using StandardHelper.Models.Filter;

namespace Common.Service.ServiceModel.AdvancedStatistic
{
    /// <summary>
    /// Request for the advanced statistics that match a filter.
    /// </summary>
    [Serializable]
    public class GetAdvancedStatisticRequest : IReturn<GetAdvancedStatisticResponse>
    {
        public GetAdvancedStatisticRequest(AdvancedStatisticsFilter filter)
        {
            Filter = filter;
        }
        public AdvancedStatisticsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetAdvancedStatisticResponse : ResponseModel
    {
        public GetAdvancedStatisticResponse(StatisticModel[] currModels)
            : base(currModels != null)
        {
            StatisticModels = currModels;
        }

        public GetAdvancedStatisticResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public StatisticModel[] StatisticModels { get; set; }
    }
}
