/*
 * Request and response pair for counting ticket types that match a TicketsTypeFilter, using the
 * same filter type as the list request in GetTicketsTypes.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.TicketsType.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.TicketsType
{
    /// <summary>
    /// Request for the number of ticket types that match a filter.
    /// </summary>
    [Serializable]
    public class GetTicketsTypesCountRequest : IReturn<GetTicketsTypesCountResponse>
    {
        public GetTicketsTypesCountRequest(TicketsTypeFilter filter)
        {
            Filter = filter;
        }
        public TicketsTypeFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.TicketsType.Response
{
    [Serializable]
    public class GetTicketsTypesCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count becomes Count 0 with false for ResponseModel, and a count of 3 becomes
        /// Count 3 with true; a zero Count by itself cannot separate these cases.
        /// </summary>
        public GetTicketsTypesCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetTicketsTypesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
