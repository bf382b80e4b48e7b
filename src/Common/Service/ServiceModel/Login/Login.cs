/*
 * Defines the login request and response passed between client and server. LoginRequest carries
 * the credentials, the client version as text, the event subscription id, the IP address and the
 * client type. Through IReturn it declares LoginResponse as its reply type, so the service
 * client's Post returns that type. LoginResponse bases its success on whether a token is present,
 * or wraps an exception.
 */
using System;
using Common.Enum;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Login.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Login.Request
{
    /// <summary>
    /// Request to log a user in, tied to the client's event subscription.
    /// </summary>
    [Serializable]
    public class LoginRequest : IReturn<LoginResponse>
    {
        /// <summary>
        /// subscriptionId is null when the caller has no events client, as in Login.
        /// </summary>
        public LoginRequest(string username, string password, string clientVersion, string subscriptionId, string ipAddress, ClientType clientType)
        {
            Username = username;
            Password = password;
            ClientVersion = clientVersion;
            SubscriptionId = subscriptionId;
            IpAddress = ipAddress;
            ClientType = clientType;
        }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ClientVersion { get; set; }
        public string SubscriptionId { get; set; }
        public string IpAddress { get; set; }
        public ClientType ClientType { get; set; }
    }
}

namespace Common.Service.ServiceModel.Login.Response
{
    /// <summary>
    /// The exception constructors leave Token, SymmetricKey and both database fields null, so
    /// callers should check the result before reading them.
    /// </summary>
    [Serializable]
    public class LoginResponse : ResponseModel
    {
        /// <summary>
        /// A null token means the login was refused.
        /// </summary>
        public LoginResponse(TokenModel token, string symmetricKey, string serverDbName, string serverDbAddress)
            : base(token != null)
        {
            Token = token;
            SymmetricKey = symmetricKey;
            ServerDbName = serverDbName;
            ServerDbAddress = serverDbAddress;
        }

        public LoginResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public LoginResponse(Exception ex)
            : base(ex)
        { }

        public TokenModel Token { get; set; }
        public string SymmetricKey { get; set; }
        public string ServerDbName { get; set; }
        public string ServerDbAddress { get; set; }
    }
}
