/*
 * Defines the request and response pair for saving one accounting account through ServiceStack.
 * The request's IReturn type tells the client which response class to deserialize. The response
 * reports success exactly when the server hands back a non-null account, which it then carries.
 * The exception constructor marks failure and records the error's message and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.AccountingAccounts.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.AccountingAccounts.Request
{
    /// <summary>
    /// Request that carries one accounting account to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateAccountingAccountsRequest : IReturn<AddOrUpdateAccountingAccountsResponse>
    {
        public AddOrUpdateAccountingAccountsRequest(AccountingAccountsModel accountingAccountsModel)
        {
            AccountingAccountsModel = accountingAccountsModel;
        }
        public AccountingAccountsModel AccountingAccountsModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.AccountingAccounts.Response
{
    [Serializable]
    public class AddOrUpdateAccountingAccountsResponse : ResponseModel
    {
        public AddOrUpdateAccountingAccountsResponse(AccountingAccountsModel accountingAccountsModel)
            : base(accountingAccountsModel != null)
        {
            AccountingAccountsModel = accountingAccountsModel;
        }

        public AddOrUpdateAccountingAccountsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public AccountingAccountsModel AccountingAccountsModel { get; set; }
    }
}
