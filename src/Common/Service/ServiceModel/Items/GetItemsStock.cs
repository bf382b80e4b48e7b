/*
 * Fetches item stock: the request takes the same ItemsFilter type as the item list and count
 * requests. The reply returns ItemModel rows and passes whether the array is non-null to
 * ResponseModel.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Items.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Items.Request
{
    /// <summary>
    /// Request for the stock of the items that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemsStockRequest : IReturn<GetItemsStockResponse>
    {
        public GetItemsStockRequest(ItemsFilter filter)
        {
            Filter = filter;
        }
        public ItemsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemsStockResponse : ResponseModel
    {
        public GetItemsStockResponse(ItemModel[] itemModels)
            : base(itemModels != null)
        {
            ItemModels = itemModels;
        }

        /// <summary>
        /// On this error path the exception and code go to the base, and ItemModels stays null.
        /// </summary>
        public GetItemsStockResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemModel[] ItemModels { get; set; }
    }
}
