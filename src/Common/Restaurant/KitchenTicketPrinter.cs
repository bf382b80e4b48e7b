/*
 * Turns a kitchen order into one ESC/POS byte stream and delivers it either by copying a temporary
 * file onto a shared printer path or by writing it over a TCP connection. KitchenTicket and
 * KitchenTicketLine carry the order data, and Build lays it out in 42 columns with the lines
 * grouped by course. Each Send overload reports failure through a false result and a localized
 * message in error instead of throwing, and logs any exception it catches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Common.Helper;
using Common.Helper.Extention;
using ESCPOS;
using ESCPOS.Utils;
using Common.Model;
using StandardHelper.Enum;
using NerpLabels._Labels;

namespace Common.Restaurant
{
    public class KitchenTicketLine
    {
        public int CourseNumber { get; set; }
        public double Quantity { get; set; }
        public string Description { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// Defaults to an empty array, and Build also treats null as empty.
        /// </summary>
        public string[] Variations { get; set; } = Array.Empty<string>();
    }

    public class KitchenTicket
    {
        public string TableName { get; set; }
        public string HallName { get; set; }
        public int Covers { get; set; }
        public string Operator { get; set; }
        public string Notice { get; set; }
        /// <summary>
        /// Defaults to the moment the object is created, not the moment it is printed.
        /// </summary>
        public DateTime Moment { get; set; } = DateTime.Now;
        public List<KitchenTicketLine> Lines { get; set; } = new List<KitchenTicketLine>();
    }

    public static class KitchenTicketPrinter
    {
        /// <summary>
        /// Width used for separators, truncation, centering and Fit; enlarged print modes are laid
        /// out with the same count.
        /// </summary>
        private const int Columns = 42;
        /// <summary>
        /// Serves both as the wait for the connection and as the socket send and receive timeouts,
        /// in milliseconds.
        /// </summary>
        private const int SendTimeoutMs = 5000;

        /// <summary>
        /// A null printer fails with the address message. The Share type goes to a file copy, and
        /// every other connection type goes to TCP using Address and Port.
        /// </summary>
        public static bool Send(RestaurantPrinterModel printer, KitchenTicket ticket, out string error)
        {
            error = null;
            if (printer == null)
            {
                error = NerpLabels._Labels.Labels.PrinterAddressNotValid;
                return false;
            }

            if (printer.ConnectionType == PrinterConnectionType.Share)
                return sendToShare(printer.PrinterPath, ticket, out error);

            return Send(printer.Address, printer.Port, ticket, out error);
        }

        private static bool sendToShare(string printerPath, KitchenTicket ticket, out string error)
        {
            error = null;
            string tempFile = null;
            try
            {
                if (printerPath.IsNullOrEmpties())
                {
                    error = NerpLabels._Labels.Labels.PrinterPathNotValid;
                    return false;
                }

                // Each call gets a unique temporary name, so concurrent sends never write the same
                // file. The job is written there and then copied onto printerPath, with overwrite
                // allowed.
                tempFile = Path.Combine(Path.GetTempPath(), $"kitchen_{Guid.NewGuid():N}.prn");
                File.WriteAllBytes(tempFile, Build(ticket));
                File.Copy(tempFile, printerPath, true);
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                error = string.Format(NerpLabels._Labels.Labels.PrinterShareNotReachable, printerPath);
                return false;
            }
            finally
            {
                // Cleanup failures are logged and swallowed, so they cannot change the result
                // already returned.
                try
                {
                    if (tempFile != null && File.Exists(tempFile))
                        File.Delete(tempFile);
                }
                catch (Exception e)
                {
                    Logger.Error(e, 1000, "sendToShare");
                }
            }
        }

        public static bool Send(string address, int port, KitchenTicket ticket, out string error)
        {
            error = null;
            try
            {
                // A missing address or a zero or negative port is rejected before any network
                // work.
                if (address.IsNullOrEmpties() || port <= 0)
                {
                    error = NerpLabels._Labels.Labels.PrinterAddressNotValid;
                    return false;
                }

                // The job is built before connecting, so a layout exception is reported without
                // opening a socket.
                var data = Build(ticket);
                using (var client = new TcpClient())
                {
                    client.SendTimeout = SendTimeoutMs;
                    client.ReceiveTimeout = SendTimeoutMs;
                    // BeginConnect plus WaitOne limits the connect time to SendTimeoutMs. On
                    // timeout, the pending attempt is abandoned when the using block disposes the
                    // client.
                    var async = client.BeginConnect(address, port, null, null);
                    if (!async.AsyncWaitHandle.WaitOne(SendTimeoutMs))
                    {
                        error = string.Format(NerpLabels._Labels.Labels.PrinterNotReachable, address, port);
                        return false;
                    }
                    // EndConnect rethrows a refused or failed connection, and the catch turns it
                    // into e.Message.
                    client.EndConnect(async);
                    using (var stream = client.GetStream())
                    {
                        stream.Write(data, 0, data.Length);
                        stream.Flush();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                error = e.Message;
                return false;
            }
        }

        public static byte[] Build(KitchenTicket ticket)
        {
            byte[] data = Commands.InitializePrinter;

            // An optional notice comes first, in bold at double width and height, followed by a
            // full row of '='.
            if (!ticket.Notice.IsNullOrEmpties())
            {
                data = data.Add(Commands.SelectPrintMode(PrintMode.EmphasizedMode | PrintMode.DoubleHeight | PrintMode.DoubleWidth));
                data = data.Add(Center(ticket.Notice), "\n");
                data = data.Add(Commands.SelectPrintMode(PrintMode.FontA));
                data = data.Add(new string('=', Columns), "\n");
            }

            data = data.Add(Commands.SelectPrintMode(PrintMode.EmphasizedMode | PrintMode.DoubleHeight));
            data = data.Add(Center(ticket.TableName ?? string.Empty), "\n");
            // FontA print mode is sent after each enlarged or bold block to return to plain text.
            data = data.Add(Commands.SelectPrintMode(PrintMode.FontA));
            if (!ticket.HallName.IsNullOrEmpties())
                data = data.Add(Center(ticket.HallName), "\n");

            // Example: a 16-character timestamp and a 10-character covers label leave 42 − 26 = 16
            // spaces between them.
            data = data.Add(Fit($"{ticket.Moment:dd/MM/yyyy HH:mm}", $"{NerpLabels._Labels.Labels.Covers}: {ticket.Covers}"), "\n");
            if (!ticket.Operator.IsNullOrEmpties())
                data = data.Add(ticket.Operator, "\n");
            data = data.Add(new string('-', Columns), "\n");

            // Lines are grouped by course number in ascending order and keep their list order
            // within a course; each course ends with a blank line.
            foreach (var group in ticket.Lines.GroupBy(l => l.CourseNumber).OrderBy(g => g.Key))
            {
                data = data.Add(Commands.SelectPrintMode(PrintMode.EmphasizedMode));
                data = data.Add(string.Format(NerpLabels._Labels.Labels.CourseNumberHeader, group.Key), "\n");
                data = data.Add(Commands.SelectPrintMode(PrintMode.FontA));

                foreach (var line in group)
                {
                    data = data.Add(Commands.SelectPrintMode(PrintMode.DoubleHeight));
                    // Quantity uses "0.##", so 2 prints as 2 and 1.5 as 1.5 with the culture's
                    // separator. The whole line is cut at 42 characters.
                    data = data.Add(Truncate($"{line.Quantity:0.##}  {line.Description}", Columns), "\n");
                    data = data.Add(Commands.SelectPrintMode(PrintMode.FontA));

                    foreach (var variation in line.Variations ?? Array.Empty<string>())
                    {
                        data = data.Add(Commands.SelectPrintMode(PrintMode.EmphasizedMode));
                        data = data.Add(Truncate("   " + variation, Columns), "\n");
                        data = data.Add(Commands.SelectPrintMode(PrintMode.FontA));
                    }

                    if (!line.Note.IsNullOrEmpties())
                    {
                        data = data.Add(Commands.SelectPrintMode(PrintMode.EmphasizedMode));
                        data = data.Add(Truncate("   " + NerpLabels._Labels.Labels.KitchenNote + ": " + line.Note, Columns), "\n");
                        data = data.Add(Commands.SelectPrintMode(PrintMode.FontA));
                    }
                }
                data = data.Add("\n");
            }

            // Three blank lines and then a full cut end every job.
            data = data.Add("\n\n\n");
            data = data.Add(Commands.FullPaperCut);
            return data;
        }

        private static string Truncate(string text, int max)
        {
            // Null becomes empty, and text longer than max is cut, never wrapped.
            if (text == null) return string.Empty;
            return text.Length <= max ? text : text.Substring(0, max);
        }

        private static string Center(string text)
        {
            text = Truncate(text, Columns);
            // Padding goes on the left only and is rounded down: 10 characters get (42 − 10) / 2 =
            // 16 spaces, and a full-width text gets none.
            var pad = (Columns - text.Length) / 2;
            return pad > 0 ? new string(' ', pad) + text : text;
        }

        private static string Fit(string left, string right)
        {
            left = left ?? string.Empty;
            right = right ?? string.Empty;
            var pad = Columns - left.Length - right.Length;
            // When the two parts do not fit with at least one space between them, including when
            // they fill exactly 42 characters, they are joined by one space and cut to 42. For
            // example, 30 + 15 characters lose the last 4.
            return pad > 0 ? left + new string(' ', pad) + right : Truncate(left + " " + right, Columns);
        }
    }
}
