/*
 * Pairs an item lookup request with its reply. The request carries an optional ID and a filter,
 * and IReturn ties it to GetItemResponse for typed ServiceStack clients. The reply passes whether
 * an ItemModel came back to its ResponseModel base, or takes an exception and code instead.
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
    /// Request for a single item, looked up by its ID when given, otherwise by the filter.
    /// </summary>
    [Serializable]
    public class GetItemRequest : IReturn<GetItemResponse>
    {
        /// <summary>
        /// Neither argument is checked, and both may be null.
        /// </summary>
        public GetItemRequest(long? id, ItemsFilter filter)
        {
            ID = id;
            Filter = filter;
        }
        public long? ID { get; set; }
        public ItemsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemResponse : ResponseModel
    {
        public GetItemResponse(ItemModel itemModel)
            : base(itemModel != null)
        {
            ItemModel = itemModel;
        }

        public GetItemResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemModel ItemModel { get; set; }
    }
}
