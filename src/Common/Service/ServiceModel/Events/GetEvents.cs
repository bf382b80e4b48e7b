/*
 * Lists events for an EventsFilter and returns them as an EventModel array, or an exception with a
 * code.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Events
{
    /// <summary>
    /// Request for the list of events that match a filter.
    /// </summary>
    [Serializable]
    public class GetEventsRequest : IReturn<GetEventsResponse>
    {
        public GetEventsRequest(EventsFilter filter)
        {
            Filter = filter;
        }
        public EventsFilter Filter { get; set; }
    }


    [Serializable]
    public class GetEventsResponse : ResponseModel
    {
        /// <summary>
        /// A null array gives false to the base; an empty array gives true.
        /// </summary>
        public GetEventsResponse(EventModel[] eventModels)
            : base(eventModels != null)
        {
            EventModels = eventModels;
        }

        public GetEventsResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public EventModel[] EventModels { get; set; }
    }
}
