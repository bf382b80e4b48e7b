using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel;
using Common.Service.ServiceModel.AccountingAccounts.Request;
using Common.Service.ServiceModel.ServerConfig;
using ServiceStack;
using System;

namespace Client.Services
{
    partial class Service
    {
        /// <summary>
        /// Metodo per l'ottenimento della configurazione del server
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public ServerConfigModel GetServerConfig(ServerConfigFilter filter)
        {
            // The filter argument is not sent; the request carries no parameters.
            try
            {
                var response = _service.EncryptedClient.Post(new GetServerConfigRequest());
                return response.ServerConfigModel;
            }
            catch (Exception e)
            {
                Logger.Error(e,1000);
                return null;
            }
        }
        /// <summary>
        /// Metodo per l'ottenimento del numero delle configurazioni
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int GetServerConfigCount(ServerConfigFilter filter)
        {
            try
            {
                // Always reports exactly one configuration without contacting the server, so the
                // catch block never runs.
                return 1;
            }
            catch (Exception e)
            {
                Logger.Error(e,1000);
                return 0;
            }
        }
        /// <summary>
        /// Metodo per l'Adding/Updating della configurazione
        /// </summary>
        /// <param name="serverConfigModel"></param>
        /// <returns></returns>
        public ServerConfigModel AddOrUpdateServerConfig(ServerConfigModel serverConfigModel)
        {
            try
            {
                // Null on failure; otherwise the configuration as stored by the server.
                var response = _service.EncryptedClient.Post(new AddOrUpdateServerConfigRequest(serverConfigModel));
                return response.ServerConfigModel;
            }
            catch (Exception e)
            {
                Logger.Error(e,1000);
                return null;
            }
        }
        /// <summary>
        /// Metodo che ritorna i conti contabili presenti a DB
        /// </summary>
        /// <returns></returns>
        public AccountingAccountsModel[] GetMainAccountingAccount()
        {
            try
            {
                // Null on failure rather than an empty array.
                var response = _service.EncryptedClient.Post(new GetMainAccountingAccountsRequest());
                return response.AccountingAccountsModels;
            }
            catch (Exception e)
            {
                Logger.Error(e,1000);
                return null;
            }
        }
        /// <summary>
        /// Metodo che ritorna il listino di default per le vendite P.O.S
        /// </summary>
        /// <returns></returns>
        public long? GetDefaultPriceGroup()
        {
            try
            {
                // Null-conditional access lets a null response yield null as well as a thrown
                // call; null therefore also covers "no default set".
                var response = _service.EncryptedClient.Post(new GetDefaultPriceGroupRequest());
                return response?.PriceGroupID;
            }
            catch (Exception e)
            {
                Logger.Error(e,1000);
                return null;
            }
        }
    }
}
