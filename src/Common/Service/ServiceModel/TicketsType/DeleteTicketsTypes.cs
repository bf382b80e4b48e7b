/*
 * Request and response pair for deleting several ticket types in one call; the response adds no
 * data of its own beyond ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.TicketsType.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.TicketsType
{
    /// <summary>
    /// Request that carries the ticket types to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteTicketsTypesRequest : IReturn<DeleteTicketsTypesResponse>
    {
        /// <summary>
        /// The array is stored as given; a null or empty array is not rejected here.
        /// </summary>
        public DeleteTicketsTypesRequest(TicketsTypeModel[] ticketsTypeModels)
        {
            TicketsTypeModels = ticketsTypeModels;
        }
        public TicketsTypeModel[] TicketsTypeModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.TicketsType.Response
{
    [Serializable]
    public class DeleteTicketsTypesResponse : ResponseModel
    {
        /// <summary>
        /// The bool goes to ResponseModel unchanged, with no count or list of what was removed.
        /// </summary>
        public DeleteTicketsTypesResponse(bool res)
            : base(res)
        {
        }

        public DeleteTicketsTypesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
