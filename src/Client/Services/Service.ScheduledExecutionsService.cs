/*
 * Client calls for scheduled executions: list, fetch by id, count, save and delete. Each posts a
 * request through _service.EncryptedClient.Post and logs any exception with Logger.Error. The
 * fallbacks differ by method: list and save return null and count returns 0. The single fetch and
 * the delete instead build a response from the caught exception, so on failure those two return a
 * response object rather than null.
 */
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.ScheduledExecution;
using ServiceStack;
using System;

namespace Client.Services
{
    partial class Service
    {
        /// <summary>
        /// Metodo che ritorna un array di schedulatore
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public ScheduledExecutionModel[] GetScheduledExecutions(ScheduledExecutionFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetScheduledExecutionsRequest(filter));
                return response.Models;
            }
            catch (Exception e)
            {
                Logger.Error(e, 1000);
                return null;
            }
        }
        /// <summary>
        /// Unlike the list call, this returns the full response. On failure that response is built
        /// from the exception through the GetScheduledExecutionResponse(e) constructor, so callers
        /// inspect it rather than checking for null.
        /// </summary>
        public GetScheduledExecutionResponse GetScheduledExecution(long id)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetScheduledExecutionRequest(id));
                return response;
            }
            catch (Exception e)
            {
                Logger.Error(e, 1000);
                return new GetScheduledExecutionResponse(e);
            }
        }
        /// <summary>
        /// Metodo che ritorna il numero di schedulatori computati secondo il filtro
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int GetScheduledExecutionsCount(ScheduledExecutionFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetScheduledExecutionsCountRequest(filter));
                // A caught failure also gives 0, which looks the same as a filter with no matches.
                return response.Count;
            }
            catch (Exception e)
            {
                Logger.Error(e, 1000);
                return 0;
            }
        }

        /// <summary>
        /// Metodo per l'Adding/Updating di schedulatore
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ScheduledExecutionModel AddOrUpdateScheduledExecution(ScheduledExecutionModel model)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new AddOrUpdateScheduledExecutionRequest(model));
                return response.Model;
            }
            catch (Exception e)
            {
                Logger.Error(e, 1000);
                return null;
            }
        }
        /// <summary>
        /// Metodo per la cancellazione degli schedulatori
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public DeleteScheduledExecutionsResponse DeleteScheduledExecutions(ScheduledExecutionModel[] models)
        {
            try
            {
                // The server's delete response is passed back unchanged, with no field unwrapped,
                // so callers read its result fields themselves. On an exception, a response built
                // from that exception takes its place.
                return _service.EncryptedClient.Post(new DeleteScheduledExecutionsRequest(models));
            }
            catch (Exception e)
            {
                Logger.Error(e, 1000);
                return new DeleteScheduledExecutionsResponse(e);
            }
        }

    }
}
