/*
 * Defines the request and response for deleting one accounting account. The request is built
 * empty, so the account is set through its property afterwards. The response reports only a
 * boolean result; when it is built from an exception, it reports failure with the error's message
 * and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.AccountingAccounts.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.AccountingAccounts.Request
{
    /// <summary>
    /// Request that carries the accounting account to be deleted.
    /// </summary>
    [Serializable]
    public class DeleteAccountingAccountsRequest : IReturn<DeleteAccountingAccountsResponse>
    {
        public DeleteAccountingAccountsRequest()
        {
        }
        public AccountingAccountsModel AccountingAccountsModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.AccountingAccounts.Response
{
    [Serializable]
    public class DeleteAccountingAccountsResponse : ResponseModel
    {
        public DeleteAccountingAccountsResponse(bool res)
            : base(res)
        {
        }

        public DeleteAccountingAccountsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
