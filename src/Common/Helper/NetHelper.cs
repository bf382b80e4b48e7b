using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Common.Helper
{
    public static class NetHelper
    {
        /// <summary>
        /// This machine's first IPv4 address, or null when it has none.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            return Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork)?.ToString();
        }
    }
}
