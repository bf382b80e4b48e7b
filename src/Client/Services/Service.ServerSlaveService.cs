/*
 * Client operations on slave servers: list by filter, fetch one by id, count, save, delete a
 * batch, and assign slaves to entities. Each method posts a typed request through
 * _service.EncryptedClient.Post and returns one response field, or the whole response for the save
 * call. Any exception is logged with Logger.Error and replaced by null, 0 or false. A caller
 * therefore cannot tell a failure from an empty or negative answer by the return value alone.
 */
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.ServerSlave;
using ServiceStack;
using System;

namespace Client.Services
{
    partial class Service
    {
        /// <summary>
        /// Metodo per l'ottenimento dei server slave
        /// </summary>
        /// <param name="serverSlaveFilter"></param>
        /// <returns></returns>
        public ServerSlaveModel[] GetServerSlaves(ServerSlaveFilter serverSlaveFilter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetServerSlavesRequest(serverSlaveFilter));
                return response.ServerSlaveModels;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return null;
            }
        }
        /// <summary>
        /// Returns only the model from the response. Null covers both a failed call and a response
        /// whose ServerSlaveModel is null.
        /// </summary>
        public ServerSlaveModel GetServerSlave(long id)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetServerSlaveRequest(id));
                return response.ServerSlaveModel;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return null;
            }
        }
        /// <summary>
        /// Metodo per l'ottenimento del numero dei server slave
        /// </summary>
        /// <param name="serverSlaveFilter"></param>
        /// <returns></returns>
        public int GetServerSlavesCount(ServerSlaveFilter serverSlaveFilter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetServerSlavesCountRequest(serverSlaveFilter));
                return response.Count;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return 0;
            }
        }
        /// <summary>
        /// Metodo che crea o aggiorna un server slave
        /// </summary>
        /// <param name="serverSlaveModel"></param>
        /// <returns></returns>
        public AddOrUpdateServerSlaveResponse AddOrUpdateServerSlave(ServerSlaveModel serverSlaveModel)
        {
            try
            {
                // The whole response is returned, not just the model, so callers can read its
                // other fields. On an exception they get null rather than a response, and must
                // check for it first.
                var response = _service.EncryptedClient.Post(new AddOrUpdateServerSlaveRequest(serverSlaveModel));
                return response;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return null;
            }
        }
        /// <summary>
        /// Metodo che elimina una collection di ServerSlaveModel
        /// </summary>
        /// <param name="serverSlaveModel"></param>
        /// <returns></returns>
        public bool DeleteServerSlaves(ServerSlaveModel[] serverSlaveModel)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new DeleteServerSlavesRequest(serverSlaveModel));
                return response.Result;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return false;
            }
        }

        /// <summary>
        /// No check is made here that the arrays are non-null, non-empty or of matching length;
        /// they are sent as given together with the entity type. Result is returned, or false after
        /// a caught exception.
        /// </summary>
        public bool AssignServerSlave(Common.Enum.EntityType entityType, long[] entityIds, long[] serverIds)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new AssignServerSlavesRequest(entityType, entityIds, serverIds));
                return response.Result;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return false;
            }
        }
    }
}
