/*
 * Counts the price groups that match a PriceGroupsFilter. The response is declared in the singular
 * PriceGroup.Response namespace imported above.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.PriceGroup.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.PriceGroups.Request
{
    /// <summary>
    /// Request for the number of price groups that match a filter.
    /// </summary>
    [Serializable]
    public class GetPriceGroupsCountRequest : IReturn<GetPriceGroupsCountResponse>
    {
        public GetPriceGroupsCountRequest(PriceGroupsFilter filter)
        {
            Filter = filter;
        }
        public PriceGroupsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.PriceGroup.Response
{
    [Serializable]
    public class GetPriceGroupsCountResponse : ResponseModel
    {
        /// <summary>
        /// For example, a null count passes false and leaves Count at 0, while 12 passes true and
        /// sets Count to 12.
        /// </summary>
        public GetPriceGroupsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetPriceGroupsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        /// <summary>
        /// A plain int, so a missing count and a real zero both read 0 here and differ only in the
        /// base flag.
        /// </summary>
        public int Count { get; set; }
    }
}
