/*
 * Logs in and out through the service client that Connect stores in EncryptedClient. Login posts
 * the credentials, the client version, the event subscription id and the local IP, then keeps the
 * symmetric key and database details from the reply. Logout posts a logout request, closes the
 * events client and stops the heartbeat loop.
 */
using System;
using ServiceStack;
using Common.Enum;
using Common.Service.ServiceModel.Login.Request;
using Common.Service.ServiceModel.Login.Response;
using Common.Helper;

namespace CR_ClientManagerService
{
    public partial class ClientManagerService : IDisposable
    {
        #region Login & Logout
        /// <summary>
        /// Metodo per effettuare il Login al server WebAPI
        /// </summary>
        public LoginResponse Login()
        {
            try
            {
                var localIpAddress = NetHelper.GetLocalIPAddress();
                // The subscription id is null when no events client exists, and the numeric
                // version is sent as its string form.
                LoginRequest loginRequest = new LoginRequest(Username, Password, CurrClientVersion.ToString(), ClientEvents?.SubscriptionId, localIpAddress, ClientType.Desktop);
                LoginResponse loginResponse = EncryptedClient.Post(loginRequest);

                SymmetricKey = loginResponse.SymmetricKey;
                ServerDbName = loginResponse.ServerDbName;
                ServerDbAddress = loginResponse.ServerDbAddress;
                return loginResponse;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                // A failure is returned as a LoginResponse built from the exception instead of
                // being thrown.
                return new LoginResponse(ex);
            }
        }

        /// <summary>
        /// Metodo per effettuare il Logout dal server WebAPI
        /// </summary>
        public bool Logout(long userID)
        {
            try
            {
                LogoutRequest logoutRequest = new LogoutRequest(Username, userID);

                LogoutResponse logoutResponse = EncryptedClient.Post(logoutRequest);
                Disconnect();
                // Clearing _continue ends the checkUser loop after its current pass, so a later
                // checkUser call can start a new loop.
                _continue = false;
                return logoutResponse.Result;
            }
            catch (Exception ex)
            {
                Logger.DebugError(ex);
                return false;
            }
        }
        #endregion
    }
}
