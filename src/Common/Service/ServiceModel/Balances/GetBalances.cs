/*
 * Defines the request for the scales that match a filter, and its response. A non-null array,
 * empty included, sets Result true; a null array sets it false. Built from an exception, the
 * response records the error's message and code and leaves the array null.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Balances.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request for the list of scales that match a filter.
    /// </summary>
    [Serializable]
    public class GetBalancesRequest : IReturn<GetBalancesResponse>
    {
        public GetBalancesRequest(BalancesFilter filter)
        {
            Filter = filter;
        }
        public BalancesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Balances.Response
{
    [Serializable]
    public class GetBalancesResponse : ResponseModel
    {
        public GetBalancesResponse(BalanceModel[] balanceModels)
            : base(balanceModels != null)
        {
            BalanceModels = balanceModels;
        }

        public GetBalancesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public BalanceModel[] BalanceModels { get; set; }
    }
}
