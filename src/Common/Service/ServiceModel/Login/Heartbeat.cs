using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Login.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Login.Request
{
    /// <summary>
    /// Tells the server that the user's session and subscription are alive; after a reconnect it
    /// says so.
    /// </summary>
    [Serializable]
    public class HeartbeatRequest : IReturn<HeartbeatResponse>
    {
        public HeartbeatRequest(string user, string subscriptionId, bool isReconnect = false)
        {
            User = user;
            SubscriptionId = subscriptionId;
            IsReconnect = isReconnect;
        }
        public string User { get; set; }
        public string SubscriptionId { get; set; }
        public bool IsReconnect { get; set; }
    }
}

namespace Common.Service.ServiceModel.Login.Response
{
    [Serializable]
    public class HeartbeatResponse : ResponseModel
    {
        /// <summary>
        /// Carries the current symmetric key and whether callbacks are encrypted with it.
        /// </summary>
        public HeartbeatResponse(string symmetricKey, bool cryptCallback)
            : base(symmetricKey != null)
        {
            SymmetricKey = symmetricKey;
            CryptCallback = cryptCallback;
        }

        public HeartbeatResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public string SymmetricKey { get; set; }
        public bool CryptCallback { get; set; }
    }
}
