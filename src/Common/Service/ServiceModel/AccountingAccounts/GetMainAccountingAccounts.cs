/*
 * Defines a parameterless request for the main accounting accounts, together with its response.
 * The response holds the returned array and sets Result to whether that array is non-null, so an
 * empty array still counts as success. The exception constructor reports failure with the error's
 * message and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.AccountingAccounts.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.AccountingAccounts.Request
{
    /// <summary>
    /// Request for the main accounting accounts.
    /// </summary>
    [Serializable]
    public class GetMainAccountingAccountsRequest : IReturn<GetMainAccountingAccountsResponse>
    {
        public GetMainAccountingAccountsRequest()
        {
        }
    }
}

namespace Common.Service.ServiceModel.AccountingAccounts.Response
{
    [Serializable]
    public class GetMainAccountingAccountsResponse : ResponseModel
    {
        public GetMainAccountingAccountsResponse(AccountingAccountsModel[] accountingAccountsModels)
            : base(accountingAccountsModels != null)
        {
            AccountingAccountsModels = accountingAccountsModels;
        }

        public GetMainAccountingAccountsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public AccountingAccountsModel[] AccountingAccountsModels { get; set; }
    }
}
