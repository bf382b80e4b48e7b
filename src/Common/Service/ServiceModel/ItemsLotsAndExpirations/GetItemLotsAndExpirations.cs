/*
 * Fetches a filtered list of lots and expiry dates, with both types in one namespace. The request
 * carries an ItemLotsAndExpirationsFilter, and the reply returns ItemLotsAndExpirationModel rows,
 * passing whether the array is non-null to ResponseModel.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.ItemsLotsAndExpirations
{
    /// <summary>
    /// Request for the list of item lots and expiry dates that match a filter.
    /// </summary>
    [Serializable]
    public class GetItemLotsAndExpirationsRequest : IReturn<GetItemLotsAndExpirationsResponse>
    {
        public GetItemLotsAndExpirationsRequest(ItemLotsAndExpirationsFilter filter)
        {
            Filter = filter;
        }
        public ItemLotsAndExpirationsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetItemLotsAndExpirationsResponse : ResponseModel
    {
        /// <summary>
        /// The property is named LotsAndExpirationModels. An empty array passes true; only null
        /// passes false.
        /// </summary>
        public GetItemLotsAndExpirationsResponse(ItemLotsAndExpirationModel[] lotsAndExpirationModels)
            : base(lotsAndExpirationModels != null)
        {
            LotsAndExpirationModels = lotsAndExpirationModels;
        }

        public GetItemLotsAndExpirationsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public ItemLotsAndExpirationModel[] LotsAndExpirationModels { get; set; }
    }
}
