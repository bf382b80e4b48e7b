using System;
using System.Threading.Tasks;
using Common.Helper;
using ServiceStack;

namespace Common.Service.ServiceHelper
{
    public static class ServiceHelper
    {
        /// <summary>
        /// Authenticates at the server on ipAddress:port and starts its event client. Gives
        /// (null, null) when the server is not reachable or refuses the credentials.
        /// </summary>
        public static async Task<Tuple<AuthenticateResponse, ServerEventsClient>> TryConnectAsync(string username, string password, string port, string ipAddress)
        {
            var client = new ServerEventsClient($"http://{ipAddress}:{port}/");
            try
            {
                var auth = client.ServiceClient.Post(new Authenticate { provider = "credentials", UserName = username, Password = password });
                await client.Connect();
                return Tuple.Create(auth, client);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                client.Dispose();
                return Tuple.Create<AuthenticateResponse, ServerEventsClient>(null, null);
            }
        }
    }
}
