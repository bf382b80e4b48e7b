/*
 * Asks for an item's cost in a warehouse and carries the answer back. The reply turns the nullable
 * cost into a plain double plus the flag it gives to ResponseModel.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request for the cost of an item in a warehouse.
    /// </summary>
    [Serializable]
    public class GetItemCostRequest : IReturn<GetItemCostResponse>
    {
        public GetItemCostRequest(long itemId, long warehouseId)
        {
            ItemID = itemId;
            WarehouseID = warehouseId;
        }
        public long ItemID { get; set; }
        public long WarehouseID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemCostResponse : ResponseModel
    {
        /// <summary>
        /// A missing cost and a zero cost both leave ItemCost at 0. Null gives ItemCost 0 and
        /// passes false to the base, while 12.5 gives 12.5 and passes true, so only the value
        /// passed to the base tells them apart.
        /// </summary>
        public GetItemCostResponse(double? itemCost)
            : base(itemCost.HasValue)
        {
            ItemCost = itemCost.GetValueOrDefault();
        }

        public GetItemCostResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public double ItemCost { get; set; }
    }
}
