/*
 * Asks for an item price in a price group. The request has two shapes, and the reply turns a
 * nullable price into a double plus the flag it passes to ResponseModel.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request for the price of an item in a price group, the item named by its reference or its ID.
    /// </summary>
    [Serializable]
    public class GetItemPriceRequest : IReturn<GetItemPriceResponse>
    {
        /// <summary>
        /// This shape asks by reference: ItemID stays at its default 0, and ItemReference holds the
        /// text.
        /// </summary>
        public GetItemPriceRequest(string itemReference, long priceGroupId)
        {
            ItemReference = itemReference;
            PriceGroupID = priceGroupId;
        }

        /// <summary>
        /// This shape asks by ID, and ItemReference stays null. For example, (42, 3) gives ItemID
        /// 42, ItemReference null and PriceGroupID 3.
        /// </summary>
        public GetItemPriceRequest(long itemId, long priceGroupId)
        {
            ItemID = itemId;
            PriceGroupID = priceGroupId;
        }
        public string ItemReference { get; set; }
        public long ItemID { get; set; }
        public long PriceGroupID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemPriceResponse : ResponseModel
    {
        /// <summary>
        /// Null gives Price 0 and passes false to the base, so a zero price and no price differ
        /// only in that flag.
        /// </summary>
        public GetItemPriceResponse(double? price)
            : base(price.HasValue)
        {
            Price = price.GetValueOrDefault();
        }

        public GetItemPriceResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public double Price { get; set; }
    }
}
