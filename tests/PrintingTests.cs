/*
 * Tests the kitchen ticket and receipt printers by capturing what they send. Printer() starts a
 * loopback listener that reads one whole connection, and share output goes to a temp file. The
 * captured bytes are compared with KitchenTicketPrinter.Build and searched as text for expected
 * parts in order. The error tests check the Italian messages that Send returns through its out
 * parameter.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Common.Model;
using Common.Printers;
using Common.Restaurant;
using ESCPOS;
using StandardHelper.Enum;
using Xunit;

namespace Tests
{
    public class PrintingTests
    {
        /// <summary>
        /// A loopback listener standing for a network printer: the bytes of one connection.
        /// </summary>
        static (int Port, Task<byte[]> Received) Printer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Accepting runs on a background task so the code under test can connect. CopyTo reads
            // until the sender closes, so Received completes only after the connection ends.
            var received = Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var memory = new MemoryStream())
                {
                    client.GetStream().CopyTo(memory);
                    listener.Stop();
                    return memory.ToArray();
                }
            });
            return (((IPEndPoint)listener.LocalEndpoint).Port, received);
        }

        /// <summary>
        /// Turns the bytes into a string so the tests can search for text and control sequences.
        /// </summary>
        static string Text(byte[] data) => Encoding.GetEncoding(28591).GetString(data);

        /// <summary>
        /// The lines are given with course 2 first, so the order check shows that the printer
        /// groups them by course.
        /// </summary>
        static readonly KitchenTicket Ticket = new KitchenTicket
        {
            TableName = "Tavolo 4", HallName = "Giardino", Covers = 3, Operator = "Luca", Notice = "URGENTE",
            Lines =
            {
                new KitchenTicketLine { CourseNumber = 2, Quantity = 1, Description = "Tiramisu" },
                new KitchenTicketLine { CourseNumber = 1, Quantity = 2, Description = "Carbonara", Note = "senza pepe", Variations = new[] { "+ guanciale" } },
            }
        };

        [Fact]
        public void KitchenTicketGoesToANetworkPrinterOrAShare()
        {
            var (port, received) = Printer();
            // The error text is passed as the assert message, so a failure shows why.
            Assert.True(KitchenTicketPrinter.Send(new RestaurantPrinterModel { Address = "127.0.0.1", Port = port }, Ticket, out string error), error);
            var data = received.Result;
            Assert.Equal(KitchenTicketPrinter.Build(Ticket), data);
            Assert.Equal(new byte[] { 0x1B, 0x40 }, data.Take(2));
            Assert.Equal(new byte[] { 0x1D, 0x56, 0 }, data.Skip(data.Length - 3));
            // table, hall, covers and operator head the lines, which are grouped by course
            var text = Text(data);
            // Takes each fragment's first index. No -1 means every fragment is present, and
            // equality with the sorted copy means they appear in this order.
            var at = new[] { "URGENTE\n", "Tavolo 4\n", "Giardino\n", "Coperti: 3\n", "Luca\n", "Portata 1\n", "2  Carbonara\n", "   + guanciale\n", "   Nota: senza pepe\n", "Portata 2\n", "1  Tiramisu\n" }
                .Select(part => text.IndexOf(part)).ToArray();
            Assert.DoesNotContain(-1, at);
            Assert.Equal(at.OrderBy(i => i), at);

            var share = Path.Combine(LocalServer.TempDir(), "kitchen.prn");
            // With the Share type, the same bytes are written to PrinterPath as a file.
            Assert.True(KitchenTicketPrinter.Send(new RestaurantPrinterModel { ConnectionType = PrinterConnectionType.Share, PrinterPath = share }, Ticket, out error));
            Assert.Equal(data, File.ReadAllBytes(share));
        }

        [Fact]
        public void KitchenTicketErrorsAreReported()
        {
            Assert.False(KitchenTicketPrinter.Send(null, Ticket, out string error));
            Assert.Equal("Indirizzo stampante non valido", error);
            Assert.False(KitchenTicketPrinter.Send(new RestaurantPrinterModel { ConnectionType = PrinterConnectionType.Share }, Ticket, out error));
            Assert.Equal("Percorso stampante non valido", error);
            // A path under a folder that does not exist fails with a message naming the path.
            var missing = Path.Combine(LocalServer.TempDir(), "missing", "printer");
            Assert.False(KitchenTicketPrinter.Send(new RestaurantPrinterModel { ConnectionType = PrinterConnectionType.Share, PrinterPath = missing }, Ticket, out error));
            Assert.Equal($"Condivisione stampante {missing} non raggiungibile", error);
            // Nothing listens on a fresh free port, so the connect fails. Only the presence of
            // some error text is checked.
            Assert.False(KitchenTicketPrinter.Send("127.0.0.1", LocalServer.FreePort(), Ticket, out error));
            Assert.False(string.IsNullOrEmpty(error));

            // a printer that never takes the connection (its one-place queue is full) is given up after the wait
            using (var busy = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            using (var queued = new TcpClient())
            {
                busy.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                busy.Listen(0);
                var port = ((IPEndPoint)busy.LocalEndPoint).Port;
                queued.Connect(IPAddress.Loopback, port);
                // Send must give up after its wait and report the address and port, rather than
                // block.
                Assert.False(KitchenTicketPrinter.Send("127.0.0.1", port, Ticket, out error));
                Assert.Equal($"Stampante 127.0.0.1:{port} non raggiungibile", error);
            }
        }

        [Fact]
        public void PrinterSendsItsBufferedDocument()
        {
            var (port, received) = Printer();
            var printer = new Printer("127.0.0.1", port);
            // The calls build the document in memory, and Print sends it over one connection.
            printer.InitPrinter();
            printer.WriteLine("Totale 12,50");
            printer.WriteLine("");
            printer.PrintBarCode(BarCodeType.EAN13, "4006381333931");
            printer.CloseAndCut(true);
            printer.Print();
            var data = received.Result;
            // Checks the first eleven bytes, which are the ones InitPrinter writes ahead of the
            // first line.
            Assert.Equal(new byte[] { 0x1B, 0x40, 0x1B, 0x4D, 0, 0x1D, 0x21, 0, 0x1B, 0x61, 0 }, data.Take(11));
            Assert.Contains("Totale 12,50\n\x1Dh\xA2\x1Dw\x03\x1DkC\r4006381333931\n\n\n\n\n\x1DV\0", Text(data));

            var file = Path.Combine(LocalServer.TempDir(), "receipt.prn");
            // A Printer built from a path alone writes to that file instead of a socket.
            var toFile = new Printer(file);
            toFile.WriteLine("copy");
            toFile.Print();
            toFile.Print();
            Assert.Equal("", File.ReadAllText(file));
        }
    }
}
