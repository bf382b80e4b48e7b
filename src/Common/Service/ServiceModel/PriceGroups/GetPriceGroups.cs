/*
 * Lists the price groups that match a PriceGroupsFilter. Unlike the other price-group responses,
 * this one is declared in the plural PriceGroups.Response namespace, and the using directive
 * imports that namespace.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.PriceGroups.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.PriceGroups.Request
{
    /// <summary>
    /// Request for the list of price groups that match a filter.
    /// </summary>
    [Serializable]
    public class GetPriceGroupsRequest : IReturn<GetPriceGroupsResponse>
    {
        public GetPriceGroupsRequest(PriceGroupsFilter filter)
        {
            Filter = filter;
        }
        public PriceGroupsFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.PriceGroups.Response
{
    [Serializable]
    public class GetPriceGroupsResponse : ResponseModel
    {
        /// <summary>
        /// A non-null array passes true to the base, even when it is empty; null passes false.
        /// </summary>
        public GetPriceGroupsResponse(PriceGroupsModel[] priceGroupsModels)
            : base(priceGroupsModels != null)
        {
            PriceGroupsModels = priceGroupsModels;
        }

        /// <summary>
        /// Failure path; PriceGroupsModels stays null.
        /// </summary>
        public GetPriceGroupsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public PriceGroupsModel[] PriceGroupsModels { get; set; }
    }
}
