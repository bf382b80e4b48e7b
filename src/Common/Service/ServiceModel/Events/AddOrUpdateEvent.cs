/*
 * Sends one EventModel and gets an EventModel back. Both classes sit in the Events namespace
 * itself, so no Response using is needed.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Events
{
    /// <summary>
    /// Request that carries one event to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateEventRequest : IReturn<AddOrUpdateEventResponse>
    {
        public AddOrUpdateEventRequest(EventModel eventModel)
        {
            EventModel = eventModel;
        }
        public EventModel EventModel { get; set; }
    }


    [Serializable]
    public class AddOrUpdateEventResponse : ResponseModel
    {
        /// <summary>
        /// A null EventModel gives false to the base.
        /// </summary>
        public AddOrUpdateEventResponse(EventModel eventModel)
            : base(eventModel != null)
        {
            EventModel = eventModel;
        }

        public AddOrUpdateEventResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public EventModel EventModel { get; set; }
    }
}
