/*
 * Request and response pair for creating or saving one ticket type: the request wraps a
 * TicketsTypeModel, and the response carries a TicketsTypeModel back.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.TicketsType.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.TicketsType
{
    /// <summary>
    /// Request that carries one ticket type to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateTicketsTypeRequest : IReturn<AddOrUpdateTicketsTypeResponse>
    {
        public AddOrUpdateTicketsTypeRequest(TicketsTypeModel ticketsTypeModel)
        {
            TicketsTypeModel = ticketsTypeModel;
        }
        public TicketsTypeModel TicketsTypeModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.TicketsType.Response
{
    [Serializable]
    public class AddOrUpdateTicketsTypeResponse : ResponseModel
    {
        /// <summary>
        /// ResponseModel gets true only when a model comes back; a null model gives false and
        /// leaves Model null.
        /// </summary>
        public AddOrUpdateTicketsTypeResponse(TicketsTypeModel model)
            : base(model != null)
        {
            Model = model;
        }

        /// <summary>
        /// On the error path, the exception and its code go to ResponseModel and Model stays null.
        /// </summary>
        public AddOrUpdateTicketsTypeResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public TicketsTypeModel Model { get; set; }
    }
}
