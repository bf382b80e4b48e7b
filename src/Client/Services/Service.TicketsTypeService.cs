/*
 * Reads, counts, saves and deletes ticket types with one encrypted post per call through the
 * shared client manager. Exceptions are logged and turned into null, 0 or false, so callers check
 * those values instead of catching.
 */
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.TicketsType;
using Common.Service.ServiceModel.TicketsType.Response;
using System;

namespace Client.Services
{
    public partial class Service
    {
        public TicketsTypeModel[] GetTicketsTypes(TicketsTypeFilter filter)
        {
            try
            {
                // The filter is passed through unchanged. Paging fields set on it, as the list
                // providers do, travel with the request.
                GetTicketsTypesResponse response = _service.EncryptedClient.Post(new GetTicketsTypesRequest(filter));
                return response.Models;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // Null means the call failed, so callers must null-check before enumerating the
                // result.
                return null;
            }
        }

        public int GetTicketsTypesCount(TicketsTypeFilter filter)
        {
            try
            {
                GetTicketsTypesCountResponse response = _service.EncryptedClient.Post(new GetTicketsTypesCountRequest(filter));
                return response.Count;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // A 0 here can mean either no matches or a failed call.
                return 0;
            }
        }

        public TicketsTypeModel AddOrUpdateTicketsType(TicketsTypeModel model)
        {
            try
            {
                AddOrUpdateTicketsTypeResponse response = _service.EncryptedClient.Post(new AddOrUpdateTicketsTypeRequest(model));
                // Hands back the model from the response rather than the argument.
                return response.Model;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public bool DeleteTicketsTypes(TicketsTypeModel[] model)
        {
            try
            {
                // All selected ticket types are sent in one request, and a single flag comes back.
                DeleteTicketsTypesResponse response = _service.EncryptedClient.Post(new DeleteTicketsTypesRequest(model));
                return response.Result;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        }
    }
}
