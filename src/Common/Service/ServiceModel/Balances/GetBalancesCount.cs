/*
 * Carries a BalancesFilter to the service and brings back how many entries match; IReturn ties the
 * request to GetBalancesCountResponse, so ServiceStack clients get a typed reply.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Balances.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request for the number of scales that match a filter.
    /// </summary>
    [Serializable]
    public class GetBalancesCountRequest : IReturn<GetBalancesCountResponse>
    {
        public GetBalancesCountRequest(BalancesFilter filter)
        {
            Filter = filter;
        }
        public BalancesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Balances.Response
{
    [Serializable]
    public class GetBalancesCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count passes false to ResponseModel and stores 0, so a Count of 0 alone cannot
        /// tell an empty result from a failed count.
        /// </summary>
        public GetBalancesCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetBalancesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
