/*
 * Defines the request and response for fetching the accounting accounts that match a filter. The
 * server answers with an array: a null array yields Result false, while an empty array still
 * counts as success. A response built from an exception carries the error's message and code in
 * place of accounts.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.AccountingAccounts.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.AccountingAccounts.Request
{
    /// <summary>
    /// Request for the list of accounting accounts that match a filter.
    /// </summary>
    [Serializable]
    public class GetAccountingAccountsRequest : IReturn<GetAccountingAccountsResponse>
    {
        public GetAccountingAccountsRequest(AccountingAccountFilter filter)
        {
            Filter = filter;
        }
        public AccountingAccountFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.AccountingAccounts.Response
{
    [Serializable]
    public class GetAccountingAccountsResponse : ResponseModel
    {
        public GetAccountingAccountsResponse(AccountingAccountsModel[] accountingAccountsModels)
            : base(accountingAccountsModels != null)
        {
            AccountingAccountsModels = accountingAccountsModels;
        }

        public GetAccountingAccountsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public AccountingAccountsModel[] AccountingAccountsModels { get; set; }
    }
}
