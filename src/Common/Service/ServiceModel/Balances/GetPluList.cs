/*
 * Asks for the PluModel list of one BalanceID under one PriceGroupID; the response class lives in
 * the Response namespace, which the using above imports so IReturn can name it.
 */
using System;
using Common.Model.Inventory;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Balances.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Balances
{
    /// <summary>
    /// Request for the PLU list of one scale under one price group.
    /// </summary>
    [Serializable]
    public class GetPluListRequest : IReturn<GetPluListResponse>
    {
        /// <summary>
        /// Both ids are stored as given with no range check, so zero or negative ids reach the
        /// service unchanged.
        /// </summary>
        public GetPluListRequest(long balanceId, long priceGroupId)
        {
            BalanceID = balanceId;
            PriceGroupID = priceGroupId;
        }
        public long BalanceID { get; set; }
        public long PriceGroupID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Balances.Response
{
    [Serializable]
    public class GetPluListResponse : ResponseModel
    {
        public GetPluListResponse(PluModel[] pluList)
            : base(pluList != null)
        {
            PluList = pluList;
        }

        public GetPluListResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PluModel[] PluList { get; set; }
    }
}
