/*
 * Lists an item's variants: the request carries the item ID, a WithStock switch and an optional
 * warehouse ID. The reply returns an ItemVariantModel array and passes whether it is non-null to
 * ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request for the variants of an item with their stock, in one warehouse or in all.
    /// </summary>
    [Serializable]
    public class GetItemVariantStocksRequest : IReturn<GetItemVariantStocksResponse>
    {
        /// <summary>
        /// warehouseId may be null, and the nullable WarehouseID keeps that distinct from 0. All
        /// three values are stored unchecked.
        /// </summary>
        public GetItemVariantStocksRequest(long itemId, bool withStock, long? warehouseId)
        {
            ItemID = itemId;
            WithStock = withStock;
            WarehouseID = warehouseId;
        }
        public long ItemID { get; set; }
        public bool WithStock { get; set; }
        public long? WarehouseID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemVariantStocksResponse : ResponseModel
    {
        /// <summary>
        /// An empty array passes true; only null passes false.
        /// </summary>
        public GetItemVariantStocksResponse(ItemVariantModel[] itemVariantModels)
            : base(itemVariantModels != null)
        {
            ItemVariantModels = itemVariantModels;
        }

        public GetItemVariantStocksResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemVariantModel[] ItemVariantModels { get; set; }
    }
}
