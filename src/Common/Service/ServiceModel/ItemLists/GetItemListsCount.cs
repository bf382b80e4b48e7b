/*
 * Asks how many item lists match a filter, and the response carries the number as an int.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemLists.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemLists.Request
{
    /// <summary>
    /// Request for the number of item lists that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemListsCountRequest : IReturn<GetItemListsCountResponse>
    {
        public GetItemListsCountRequest(ItemListFilter filter)
        {
            Filter = filter;
        }
        public ItemListFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemLists.Response
{
    [Serializable]
    public class GetItemListsCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count hands false and sets Count to 0, while a count of 3 hands true and sets
        /// Count to 3.
        /// </summary>
        public GetItemListsCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetItemListsCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
