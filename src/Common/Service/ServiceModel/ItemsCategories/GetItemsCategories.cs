/*
 * Fetches a filtered category list. The request sits in
 * Common.Service.ServiceModel.ItemsCategories rather than its Request sub-namespace, and IReturn
 * ties it to GetItemsCategoriesResponse for typed ServiceStack clients.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.ItemsCategories.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemsCategories
{
    /// <summary>
    /// Request for the list of item categories that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemsCategoriesRequest : IReturn<GetItemsCategoriesResponse>
    {
        public GetItemsCategoriesRequest(ItemsCategoriesFilter filter)
        {
            Filter = filter;
        }
        public ItemsCategoriesFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.ItemsCategories.Response
{
    [Serializable]
    public class GetItemsCategoriesResponse : ResponseModel
    {
        /// <summary>
        /// Passes itemsCategoryModels != null to the base, so an empty array passes true and null
        /// passes false.
        /// </summary>
        public GetItemsCategoriesResponse(ItemsCategoryModel[] itemsCategoryModels)
            : base(itemsCategoryModels != null)
        {
            ItemsCategoryModels = itemsCategoryModels;
        }

        public GetItemsCategoriesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemsCategoryModel[] ItemsCategoryModels { get; set; }
    }
}
