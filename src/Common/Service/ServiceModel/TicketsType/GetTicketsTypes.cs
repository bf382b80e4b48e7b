/*
 * Request and response pair for listing ticket types by a TicketsTypeFilter; IReturn ties the
 * request to GetTicketsTypesResponse, which holds the matching models.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.TicketsType.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.TicketsType
{
    /// <summary>
    /// Request for the list of ticket types that match a filter.
    /// </summary>
    [Serializable]
    public class GetTicketsTypesRequest : IReturn<GetTicketsTypesResponse>
    {
        public GetTicketsTypesRequest(TicketsTypeFilter filter)
        {
            Filter = filter;
        }
        public TicketsTypeFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.TicketsType.Response
{
    [Serializable]
    public class GetTicketsTypesResponse : ResponseModel
    {
        /// <summary>
        /// ResponseModel gets true for any non-null array, empty included; only a null array gives
        /// false and leaves Models null.
        /// </summary>
        public GetTicketsTypesResponse(TicketsTypeModel[] models)
            : base(models != null)
        {
            Models = models;
        }

        public GetTicketsTypesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public TicketsTypeModel[] Models { get; set; }
    }
}
