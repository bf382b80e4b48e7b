using System;
using Common.Service.ServiceHelper;
using ServiceStack;
using System.Threading.Tasks;
using Common.Helper;
using Common.Service.ServiceModel.Login.Request;

namespace CR_ClientManagerService
{
    public partial class ClientManagerService : IDisposable
    {
        /// <summary>
        /// Metodo per effettuare una connessione al server WebAPI
        /// </summary>
        public async Task<bool> Connect()
        {
            try
            {
                // Returns true while a client already exists; Disconnect clears it, so a later
                // Connect connects again.
                if (ClientEvents != null)
                {
                    return true;
                }

                var res = await ServiceHelper.TryConnectAsync(Username, Password, Port, IpAddress);

                AuthResponse = res.Item1;
                // A missing auth response means failure even when an events client was returned;
                // that client is closed, not kept.
                if (AuthResponse == null)
                {
                    res.Item2?.Dispose();
                    return false;
                }
                ClientEvents = res.Item2;

                if (ClientEvents != null)
                {
                    PublicKey = ClientEvents.ServiceClient.Get<string>(new GetPublicKey());

                    EncryptedClient = ClientEvents.ServiceClient;
                    (EncryptedClient as JsonServiceClient).Timeout = new TimeSpan(0, 0, 40);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return false;
            }
        }

        /// <summary>
        /// Metodo per effettuare la disconnessione dal server
        /// </summary>
        public void Disconnect()
        {
            try
            {
                if (ClientEvents != null)
                {
                    // Handlers are removed before disposing so no callback fires during shutdown.
                    ClientEvents.RemoveAllRegistrations();
                    ClientEvents.Dispose();
                    // The channels belonged to the closed client: InitCallback subscribes them again
                    // on the next one.
                    ClientEvents = null;
                    _subscribeChannelCount.Clear();
                    _handlers.Clear();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        public void CloseConnection()
        {
            try
            {
                Disconnect();
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
            }
        }
    }
}
