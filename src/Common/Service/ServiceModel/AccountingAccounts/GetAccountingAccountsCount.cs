/*
 * Defines the request and response for counting the accounting accounts that match a filter. The
 * response takes a nullable count. Any value, zero included, sets Result true. Null sets Result
 * false and leaves Count at 0, so callers must check Result before trusting a zero. The exception
 * constructor also leaves Count at 0.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.AccountingAccounts.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.AccountingAccounts.Request
{
    /// <summary>
    /// Request for the number of accounting accounts that match a filter.
    /// </summary>
    [Serializable]
    public class GetAccountingAccountsCountRequest : IReturn<GetAccountingAccountsCountResponse>
    {
        public GetAccountingAccountsCountRequest(AccountingAccountFilter filter)
        {
            Filter = filter;
        }
        public AccountingAccountFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.AccountingAccounts.Response
{
    [Serializable]
    public class GetAccountingAccountsCountResponse : ResponseModel
    {
        public GetAccountingAccountsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetAccountingAccountsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
