/*
 * Fetches a filtered list of item references: the request carries an ItemsReferenceFilter. The
 * reply returns an ItemReferenceModel array, passing whether it is non-null to ResponseModel, or
 * holds an exception and code instead. IReturn links the two for typed ServiceStack clients.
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
    /// Request for the list of item references that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemsReferencesRequest : IReturn<GetItemsReferencesResponse>
    {
        public GetItemsReferencesRequest(ItemsReferenceFilter filter)
        {
            Filter = filter;
        }
        public ItemsReferenceFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Items.Response
{
    [Serializable]
    public class GetItemsReferencesResponse : ResponseModel
    {
        /// <summary>
        /// An empty array passes true; only null passes false.
        /// </summary>
        public GetItemsReferencesResponse(ItemReferenceModel[] itemReferenceModels)
            : base(itemReferenceModels != null)
        {
            ItemReferenceModels = itemReferenceModels;
        }

        public GetItemsReferencesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemReferenceModel[] ItemReferenceModels { get; set; }
    }
}
