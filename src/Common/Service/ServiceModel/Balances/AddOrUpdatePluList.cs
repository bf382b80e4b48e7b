/*
 * Defines the request that saves a scale's whole PLU list under one price group, and its boolean
 * response. The constructor takes the scale ID, the price group ID and the PLU array, in that
 * order. Both IDs are longs, so the compiler cannot catch a swapped order. The response reports
 * only success or, from an exception, failure with the error's message and code.
 */
using System;
using Common.Model.Inventory;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Balances.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request that carries the whole PLU list of one scale under one price group to be saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdatePluListRequest : IReturn<AddOrUpdatePluListResponse>
    {
        public AddOrUpdatePluListRequest(long balanceId, long priceGroupId, PluModel[] pluModels)
        {
            BalanceID = balanceId;
            PriceGroupID = priceGroupId;
            PluModels = pluModels;
        }
        public long BalanceID { get; set; }
        public long PriceGroupID { get; set; }
        public PluModel[] PluModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Balances.Response
{
    [Serializable]
    public class AddOrUpdatePluListResponse : ResponseModel
    {
        public AddOrUpdatePluListResponse(bool res)
            : base(res)
        {
        }

        public AddOrUpdatePluListResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
