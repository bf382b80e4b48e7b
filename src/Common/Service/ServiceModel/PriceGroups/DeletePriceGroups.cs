/*
 * Sends an array of PriceGroupsModel to be deleted together. The response has no payload of its
 * own; its only content is the ResponseModel state, set from a bool or from an exception with a
 * code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.PriceGroup.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.PriceGroups.Request
{
    /// <summary>
    /// Request that carries the price groups to be deleted together.
    /// </summary>
    [Serializable]
    public class DeletePriceGroupsRequest : IReturn<DeletePriceGroupsResponse>
    {
        public DeletePriceGroupsRequest(PriceGroupsModel[] priceGroupsModels)
        {
            PriceGroupsModels = priceGroupsModels;
        }
        public PriceGroupsModel[] PriceGroupsModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.PriceGroup.Response
{
    [Serializable]
    public class DeletePriceGroupsResponse : ResponseModel
    {
        /// <summary>
        /// res goes to the base unchanged, so the caller reads the outcome only from ResponseModel.
        /// </summary>
        public DeletePriceGroupsResponse(bool res)
            : base(res)
        {
        }

        public DeletePriceGroupsResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
