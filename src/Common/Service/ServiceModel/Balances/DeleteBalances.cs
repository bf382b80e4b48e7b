/*
 * Defines the request that deletes several scales at once, passed as an array, and its response.
 * The response carries only a boolean result or, when built from an exception, failure with the
 * error's message and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Balances.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request that carries the scales to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteBalancesRequest : IReturn<DeleteBalancesResponse>
    {
        public DeleteBalancesRequest(BalanceModel[] balanceModels)
        {
            BalanceModels = balanceModels;
        }
        public BalanceModel[] BalanceModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Balances.Response
{
    [Serializable]
    public class DeleteBalancesResponse : ResponseModel
    {
        public DeleteBalancesResponse(bool res)
            : base(res)
        {
        }

        public DeleteBalancesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
