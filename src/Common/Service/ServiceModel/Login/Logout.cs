/*
 * Logs a user out: the request carries a user name and a numeric user ID. The reply only forwards
 * a bool, or an exception and code, to ResponseModel.
 */
using System;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Login.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Login.Request
{
    /// <summary>
    /// Request to log a user out.
    /// </summary>
    [Serializable]
    public class LogoutRequest : IReturn<LogoutResponse>
    {
        /// <summary>
        /// Both values are stored unchecked, and name and ID are sent together as given.
        /// </summary>
        public LogoutRequest(string username, long userID)
        {
            Username = username;
            UserID = userID;
        }
        public string Username { get; set; }
        public long UserID { get; set; }
    }
}

namespace Common.Service.ServiceModel.Login.Response
{
    [Serializable]
    public class LogoutResponse : ResponseModel
    {
        public LogoutResponse(bool res)
            : base(res)
        { }

        public LogoutResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
