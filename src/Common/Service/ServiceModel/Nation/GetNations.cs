/*
 * Defines the filtered list query for nations. The request holds a NationsFilter, the same filter
 * type the count query takes. The response returns the matching NationModel array, or an exception
 * and code.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Nation
{
    /// <summary>
    /// Request for the list of nations that match a filter.
    /// </summary>
    [Serializable]
    public class GetNationsRequest : IReturn<GetNationsResponse>
    {
        public GetNationsRequest(NationsFilter filter)
        {
            Filter = filter;
        }
        public NationsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetNationsResponse : ResponseModel
    {
        /// <summary>
        /// Success depends only on the array being non-null. An empty array, meaning no matches,
        /// still sets the flag true; only null sets it false.
        /// </summary>
        public GetNationsResponse(NationModel[] nationModels)
            : base(nationModels != null)
        {
            NationModels = nationModels;
        }

        public GetNationsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public NationModel[] NationModels { get; set; }
    }
}
