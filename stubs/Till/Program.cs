// Stand-in for the till's HTTP endpoint (a PosRev till is a device, not part of the code): a console
// program on 127.0.0.1 that runs the statements it receives on a MariaDB database.
// Usage: Till port "connection string"   (for example "Server=127.0.0.1;Port=3306;User ID=root;Database=till")
using System;
using System.Threading;

namespace Till
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var till = new TillEndpoint(int.Parse(args[0]), args[1]))
            {
                till.Start();
                Console.WriteLine($"Till stand-in listening on http://127.0.0.1:{args[0]}/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
