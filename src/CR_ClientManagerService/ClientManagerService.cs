/*
 * Holds the last-ping time and the constructor. The constructor creates the channel tables and the
 * message queue, stores the credentials and client version, and splits the host into address and
 * port.
 */
using System;
using System.Net;
using ServiceStack;
using Common.GlobalProperties;
using Common.Helper;

namespace CR_ClientManagerService
{
    public partial class ClientManagerService : IDisposable
    {
        #region Variabili

        private DateTime? _lastPing = null;

        #endregion
        #region Contructor

        public ClientManagerService(string username, string password, string host, 
            long version, int? port = null)
        {
            try
            {
                // Expect100Continue is a static ServicePointManager setting, so this affects every
                // HttpWebRequest in the process, not only this client.
                ServicePointManager.Expect100Continue = false;

                _handlers = new System.Collections.Generic.Dictionary<string, ServerEventCallback>();

                _queueMsg = new QueueManager<ServerEventMessage>("ClientManagerService", true, 1);
                _queueMsg.OnDequeue += onDequeue;

                _subscribeChannelCount = new System.Collections.Generic.Dictionary<string, int>();
                CurrClientVersion = version;
                Username = username;
                Password = password;
                // The port comes from the explicit argument first, then from the text after the
                // first colon, then from the configured port. For example, host "server:8080" with
                // no port argument gives IpAddress "server" and Port "8080".
                var hostParts = host.Split(new char[] { ':' });
                IpAddress = hostParts[0];

                if (port.HasValue)
                {
                    Port = port.ToString();
                }
                else if (hostParts.Length > 1)
                {
                    Port = hostParts[1];
                }
                else
                {
                    Port = ConfigurationSetup.Instance().ComunicationPort.ToString();
                }
            }
            catch (Exception e)
            {
                // A failure is only logged, so the object can be left partly built.
                Logger.Error(e);
            }
        }

        #endregion
    }
}
