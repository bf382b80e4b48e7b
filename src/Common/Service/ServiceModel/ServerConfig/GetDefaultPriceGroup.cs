using System;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ServerConfig
{
    /// <summary>
    /// Request for the ID of the default price group of P.O.S. sales.
    /// </summary>
    [Serializable]
    public class GetDefaultPriceGroupRequest : IReturn<GetDefaultPriceGroupResponse>
    {
    }


    [Serializable]
    public class GetDefaultPriceGroupResponse : ResponseModel
    {
        public GetDefaultPriceGroupResponse(long? priceGroupId)
            : base(priceGroupId.HasValue)
        {
            PriceGroupID = priceGroupId;
        }

        public GetDefaultPriceGroupResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public long? PriceGroupID { get; set; }
    }
}
