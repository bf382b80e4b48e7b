// Stand-in for the application server, which is not part of the code: a console program on 127.0.0.1.
// Usage: Server [port] [user password]...   (default port ConfigurationSetup.ComunicationPort, default user admin/admin)
using System;
using System.Collections.Generic;
using System.Threading;
using Common.GlobalProperties;

namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : ConfigurationSetup.Instance().ComunicationPort;
            var users = new Dictionary<string, string>();
            for (int i = 1; i + 1 < args.Length; i += 2)
                users[args[i]] = args[i + 1];
            if (users.Count == 0)
                users["admin"] = "admin";
            using (var server = new StandInServer(port, users))
            {
                server.Start();
                Console.WriteLine($"Server stand-in listening on http://127.0.0.1:{port}/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
