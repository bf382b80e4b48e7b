/*
 * Counts the RatesModel entries that match a RatesFilter, the same filter type the list and
 * summary requests take.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Rates
{
    /// <summary>
    /// Request for the number of instalments that match a filter.
    /// </summary>
    [Serializable]
    public class GetRatesCountRequest : IReturn<GetRatesCountResponse>
    {
        public GetRatesCountRequest(RatesFilter filter)
        {
            Filter = filter;
        }
        public RatesFilter Filter { get; set; }
    }


    [Serializable]
    public class GetRatesCountResponse : ResponseModel
    {
        /// <summary>
        /// count.HasValue sets the base flag, and GetValueOrDefault turns null into 0. So 7 gives
        /// Count 7 with true, and null gives Count 0 with false.
        /// </summary>
        public GetRatesCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetRatesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
