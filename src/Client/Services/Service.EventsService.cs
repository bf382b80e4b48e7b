/*
 * Wraps the event operations (list by filter, delete by ids, add or update). Each method posts a
 * request through `_service.EncryptedClient` and returns its response. Any exception is logged and
 * turned into null, so callers must null-check every result.
 */
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Events;
using System;

namespace Client.Services
{
    public partial class Service
    {
        public GetEventsResponse GetEvents(EventsFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetEventsRequest(filter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// The ids are passed as given; this method does not check for an empty or null array.
        /// </summary>
        public DeleteEventsResponse DeleteEvents(long[] iDs)
        {
            try
            {
                return _service.EncryptedClient.Post(new DeleteEventsRequest(iDs));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public AddOrUpdateEventResponse AddOrUpdateEvent(EventModel eventModel)
        {
            try
            {
                return _service.EncryptedClient.Post(new AddOrUpdateEventRequest(eventModel));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
    }
}
