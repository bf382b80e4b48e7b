/*
 * Request and response pair for creating or saving one price group. The request is declared in
 * PriceGroups.Request, while the response sits in the singular PriceGroup.Response namespace. That
 * is the namespace the using directive above imports, so IReturn can name the response type.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.PriceGroup.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.PriceGroups.Request
{
    /// <summary>
    /// Request that carries one price group to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdatePriceGroupsRequest : IReturn<AddOrUpdatePriceGroupsResponse>
    {
        public AddOrUpdatePriceGroupsRequest(PriceGroupsModel priceGroupsModel)
        {
            PriceGroupsModel = priceGroupsModel;
        }
        public PriceGroupsModel PriceGroupsModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.PriceGroup.Response
{
    [Serializable]
    public class AddOrUpdatePriceGroupsResponse : ResponseModel
    {
        /// <summary>
        /// Holds the PriceGroupsModel as the service hands it back, and tells the base whether that
        /// model is non-null.
        /// </summary>
        public AddOrUpdatePriceGroupsResponse(PriceGroupsModel priceGroupsModel)
            : base(priceGroupsModel != null)
        {
            PriceGroupsModel = priceGroupsModel;
        }

        /// <summary>
        /// Error constructor; PriceGroupsModel is left null.
        /// </summary>
        public AddOrUpdatePriceGroupsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PriceGroupsModel PriceGroupsModel { get; set; }
    }
}
