/*
 * Defines the request that saves one scale record and the response that returns it. The request
 * sits in the parent namespace, while its response sits in the Response namespace. The response's
 * Result is true only when the server hands back a non-null scale; the exception constructor
 * reports failure with the error's message and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Balances.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request that carries one scale to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateBalanceRequest : IReturn<AddOrUpdateBalanceResponse>
    {
        public AddOrUpdateBalanceRequest(BalanceModel balanceModel)
        {
            BalanceModel = balanceModel;
        }
        public BalanceModel BalanceModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Balances.Response
{
    [Serializable]
    public class AddOrUpdateBalanceResponse : ResponseModel
    {
        public AddOrUpdateBalanceResponse(BalanceModel balanceModel)
            : base(balanceModel != null)
        {
            BalanceModel = balanceModel;
        }

        public AddOrUpdateBalanceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public BalanceModel BalanceModel { get; set; }
    }
}
