/*
 * Runs the mail, FTP and shelf-label helpers against real servers on the loopback address, and
 * checks what those servers received. LocalServer supplies a temp folder, a free port and a
 * started process to each fixture. xUnit shares one fixture per test class and disposes it after
 * the class. SmtpFixture also points MailHelper's static settings at its server. Mail tests poll
 * the sink's JSON-lines file with WaitFor, because sending happens on a background loop. FTP tests
 * look at the served folder before and after each helper runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Common.ElettronicPrice;
using Common.Enum;
using Common.GlobalProperties;
using Common.Helper;
using Common.Model;
using ServiceStack;
using StandardHelper.Enum;
using StandardHelper.Models.Internal;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Local servers for the tests: Debian programs started on 127.0.0.1 and a free port, ended by their process id.
    /// </summary>
    public static class LocalServer
    {
        public static string TempDir()
        {
            // The GUID in N form has no dashes. Each call therefore gets a new folder, so tests
            // never share files through it.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static int FreePort()
        {
            // Port 0 lets the OS choose a free loopback port. The listener is stopped at once so
            // the server process can bind the same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Starts the program and waits until its port takes connections.
        /// </summary>
        public static Process Start(string program, string arguments, int port)
        {
            // Standard input is redirected so the caller keeps a pipe to the process.
            // SmtpFixture.Dispose closes that pipe before it falls back to Stop.
            var process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardInput = true });
            // Polls every 100 ms for up to 30 seconds. The sleep sits in the loop's increment, so
            // the first check runs without delay.
            for (var watch = Stopwatch.StartNew(); watch.Elapsed < TimeSpan.FromSeconds(30); Thread.Sleep(100))
            {
                // A process that has already ended fails at once with its exit code, instead of
                // waiting out the full 30 seconds.
                if (process.HasExited) throw new Exception($"{program} {arguments} ended with {process.ExitCode}");
                try
                {
                    // A successful connect means the port accepts connections; the probe client is
                    // closed and the process is returned. A refused connect throws
                    // SocketException, and the loop tries again.
                    using (new TcpClient("127.0.0.1", port)) return process;
                }
                catch (SocketException) { }
            }
            throw new TimeoutException($"{program} does not listen on {port}");
        }

        /// <summary>
        /// Returns at once for a process that has already ended. Otherwise it kills the process and
        /// waits up to ten seconds for it to exit.
        /// </summary>
        public static void Stop(Process process)
        {
            if (process.HasExited) return;
            process.Kill();
            process.WaitForExit(10000);
        }

        /// <summary>
        /// Calls done every 200 ms until it returns true or the time runs out. The extra call after
        /// the loop gives one last check, so a condition met during the final sleep still counts.
        /// On timeout it returns false rather than throwing.
        /// </summary>
        public static bool WaitFor(Func<bool> done, int seconds = 60)
        {
            for (var watch = Stopwatch.StartNew(); watch.Elapsed < TimeSpan.FromSeconds(seconds); Thread.Sleep(200))
                if (done()) return true;
            return done();
        }
    }

    /// <summary>
    /// aiosmtpd with STARTTLS on a certificate made here and trusted, for these tests only, by its exact bytes.
    /// MailHelper's sending loop starts once per process, so one fixture serves the whole class.
    /// </summary>
    public class SmtpFixture : IDisposable
    {
        /// <summary>
        /// The fixture's address is both the SMTP login and the sender. The tests expect a mail
        /// with no explicit recipient to be delivered to it.
        /// </summary>
        public const string Mail = "till@shop.test", Password = "mail-pw-7";
        public readonly string Output;
        private readonly Process _server;
        /// <summary>
        /// The callback in place at construction is kept so Dispose can restore the process-wide
        /// callback that the constructor replaces.
        /// </summary>
        private readonly RemoteCertificateValidationCallback _previous = ServicePointManager.ServerCertificateValidationCallback;

        public SmtpFixture()
        {
            var dir = LocalServer.TempDir();
            Output = Path.Combine(dir, "mails.jsonl");
            File.WriteAllText(Output, "");
            Process.Start(new ProcessStartInfo("openssl", $"req -x509 -newkey rsa:2048 -nodes -keyout {dir}/key.pem -out {dir}/cert.pem -days 1 -subj /CN=127.0.0.1 -addext subjectAltName=IP:127.0.0.1")
            { UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
            var pem = File.ReadAllText(Path.Combine(dir, "cert.pem"));
            // Dropping the BEGIN and END lines and joining the rest gives the base64 body, which
            // decodes to the certificate's DER bytes.
            var der = Convert.FromBase64String(string.Concat(pem.Split('\n').Where(l => !l.StartsWith("-----"))));
            // The server certificate is accepted only when its raw bytes equal this file, whatever
            // chain errors are reported. The callback is global, so it applies to every connection
            // validated through ServicePointManager until Dispose.
            ServicePointManager.ServerCertificateValidationCallback = (s, certificate, chain, errors) => certificate.GetRawCertData().SequenceEqual(der);

            var port = LocalServer.FreePort();
            // smtp_sink.py is read from the folder of the test assembly. It receives the port,
            // certificate, key, credentials and output path as positional arguments.
            var script = Path.Combine(Path.GetDirectoryName(typeof(SmtpFixture).Assembly.Location), "smtp_sink.py");
            _server = LocalServer.Start("/usr/bin/python3", $"{script} {port} {dir}/cert.pem {dir}/key.pem {Mail} {Password} {Output}", port);
            // The static settings are assigned before Init, so the helper sends through this local
            // server.
            MailHelper.ServerSMTP = "127.0.0.1";
            MailHelper.ServerPortSMTP = port;
            MailHelper.Mail = Mail;
            MailHelper.Password = Password;
            MailHelper.Init();
        }

        /// <summary>
        /// Attachment and Received mirror one JSON line written by the sink. Data holds the
        /// attachment in base64, which the tests decode.
        /// </summary>
        public class Attachment { public string Name { get; set; } public string Type { get; set; } public string Data { get; set; } }
        public class Received
        {
            public string Sender { get; set; }
            public List<string> Recipients { get; set; }
            public string Cc { get; set; }
            public string Subject { get; set; }
            public string Body { get; set; }
            public List<Attachment> Attachments { get; set; }
        }

        /// <summary>
        /// Waits for the mail with this subject; MailHelper sends one of each queue every five seconds.
        /// </summary>
        public Received Wait(string subject, int seconds = 60)
        {
            Received found = null;
            // Each poll rereads and parses the whole file and keeps the first mail with the
            // subject. The lambda assigns found, so the match survives the wait; after a timeout
            // it is null.
            LocalServer.WaitFor(() => (found = File.ReadAllLines(Output).Select(l => l.FromJson<Received>()).FirstOrDefault(m => m.Subject == subject)) != null, seconds);
            return found;
        }

        /// <summary>
        /// Counts every line with the subject, without waiting, so duplicate sends are visible.
        /// </summary>
        public int Count(string subject) => File.ReadAllLines(Output).Count(l => l.FromJson<Received>().Subject == subject);

        public void Dispose()
        {
            // The sink's stdin is closed first. The process is killed only if it has not exited
            // within five seconds. The certificate callback is restored last.
            _server.StandardInput.Close();
            if (!_server.WaitForExit(5000)) LocalServer.Stop(_server);
            ServicePointManager.ServerCertificateValidationCallback = _previous;
        }
    }

    /// <summary>
    /// Both tests share one SmtpFixture and therefore one output file. Each test finds its mails by
    /// subject.
    /// </summary>
    public class MailTests : IClassFixture<SmtpFixture>
    {
        private readonly SmtpFixture _smtp;
        public MailTests(SmtpFixture smtp) => _smtp = smtp;

        /// <summary>
        /// Decodes an attachment's base64 data as UTF-8 so text attachments can be compared as
        /// strings.
        /// </summary>
        static string Text(SmtpFixture.Attachment a) => Encoding.UTF8.GetString(Convert.FromBase64String(a.Data));

        [Fact]
        public void EachAttachmentKindArrivesWithRecipientsSubjectAndBody()
        {
            var file = Path.Combine(LocalServer.TempDir(), "stock.csv");
            File.WriteAllText(file, "A1;3\nB2;5\n");
            // The to lists mix ';' and ',' separators, and cc uses ','. All four addresses must
            // arrive. The two calls differ only in the trailing separator, and the last check
            // waits for two copies.
            MailHelper.SendEmail("from file", "see the file", file, "text/csv", null, "a@shop.test;b@shop.test,", "c@shop.test,d@shop.test");
            MailHelper.SendEmail("from file", "see the file", file, "text/csv", null, "a@shop.test;b@shop.test", "c@shop.test,d@shop.test");
            // Named arguments select the overloads: raw bytes with a name and a type, then string
            // content with only a name.
            MailHelper.SendEmail("from bytes", "a picture", "logo.png", new byte[] { 137, 80, 78, 71, 0, 255 }, "image/png", to: "e@shop.test");
            MailHelper.SendEmail("from text", "the log", "log.txt", attachContent: "caffè pronto", cc: "f@shop.test");
            MailHelper.SendEmailLog("log only", "till 7 closed");

            var log = _smtp.Wait("log only");
            Assert.Equal(SmtpFixture.Mail, log.Sender);
            Assert.Equal(new[] { SmtpFixture.Mail }, log.Recipients);
            Assert.Equal("till 7 closed", log.Body.Trim());
            Assert.Empty(log.Attachments);

            var fromFile = _smtp.Wait("from file");
            // The recipients are sorted first, because the order in which the sink records them is
            // not part of the check.
            Assert.Equal(new[] { "a@shop.test", "b@shop.test", "c@shop.test", "d@shop.test" }, fromFile.Recipients.OrderBy(r => r));
            Assert.Equal("see the file", fromFile.Body.Trim());
            var csv = Assert.Single(fromFile.Attachments);
            Assert.Equal("text/csv", csv.Type);
            Assert.Equal("stock.csv", csv.Name);
            Assert.Equal("A1;3\nB2;5\n", Text(csv));

            var fromBytes = _smtp.Wait("from bytes");
            Assert.Equal(new[] { "e@shop.test" }, fromBytes.Recipients);
            Assert.Equal(("logo.png", "image/png"), (fromBytes.Attachments[0].Name, fromBytes.Attachments[0].Type));
            Assert.Equal(new byte[] { 137, 80, 78, 71, 0, 255 }, Convert.FromBase64String(fromBytes.Attachments[0].Data));

            var fromText = _smtp.Wait("from text");
            // With no to list, the mail goes to the fixture's own address plus the cc address.
            Assert.Equal(new[] { SmtpFixture.Mail, "f@shop.test" }, fromText.Recipients);
            Assert.Equal(("log.txt", "caffè pronto"), (fromText.Attachments[0].Name, Text(fromText.Attachments[0])));
            // the recipient list with a trailing separator is sent too
            Assert.True(LocalServer.WaitFor(() => _smtp.Count("from file") == 2));
        }

        static Exception Thrown(string message)
        {
            // Throwing and catching gives the exception a stack trace, as a real logged error
            // would have. The inner TimeoutException's type must appear in the mail body.
            try { throw new InvalidOperationException(message, new TimeoutException("scale silent")); }
            catch (Exception e) { return e; }
        }

        /// <summary>
        /// Like Thrown, but with no inner exception. It is used for the warning and for the very
        /// long message.
        /// </summary>
        static Exception ThrownElsewhere(string message)
        {
            try { throw new InvalidOperationException(message); }
            catch (Exception e) { return e; }
        }

        [Fact]
        public void LoggerMailsAnErrorOnceADayAndALongOneAsAttachment()
        {
            // Mail sending is switched on only inside the try block. The finally block switches it
            // off, so later logging sends no mail.
            Logger.SetLogLevel(LoggerLevel.Debug, sendMail: true);
            try
            {
                Logger.Error(Thrown("drawer jammed"));
                // This differs from the previous call only in its message, and the test expects it
                // to be treated as a repeat that is not mailed.
                Logger.Error(Thrown("drawer jammed again"));
                Logger.Warning(ThrownElsewhere("paper low"));
                // A message of more than 400,000 characters is expected as an Error.txt
                // attachment, with "See attachment" as the body.
                var longMessage = "scale " + new string('x', 410000);
                Logger.Error(ThrownElsewhere(longMessage));
                Logger.Error("till 3 offline");
                // a day after its last mail an error is mailed again, and its repeats wait another day
                var sent = (ConcurrentDictionary<int, DateTime>)typeof(Logger).GetField("_errorHashTable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                foreach (var hash in sent.Keys) sent[hash] = DateTime.Now.AddDays(-2);
                Logger.Error(Thrown("drawer jammed next day"));
                // The first of these two is mailed again; the second, a repeat of it, is not.
                Logger.Error(Thrown("drawer jammed still"));
                Logger.Error("till 4 offline");
            }
            finally
            {
                Logger.SetLogLevel(LoggerLevel.Debug, sendMail: false);
            }

            // All logger error mails share this subject, built from the app domain's friendly
            // name.
            var subject = "Error " + AppDomain.CurrentDomain.FriendlyName;
            // a repeat or a warning mailed by mistake would come second
            Assert.True(LocalServer.WaitFor(() => _smtp.Count(subject) >= 5));
            // Mails stay in the order the sink wrote them. The index checks depend on it: the
            // first jam, the long error, till 3, the next-day jam, then till 4.
            var mails = File.ReadAllLines(_smtp.Output).Select(l => l.FromJson<SmtpFixture.Received>()).Where(m => m.Subject == subject).ToList();
            Assert.Contains(">Message: drawer jammed", mails[0].Body);
            Assert.Contains("Inner exception type: 'TimeoutException'", mails[0].Body);
            Assert.DoesNotContain(mails, m => m.Body.Contains("jammed again") || m.Body.Contains("paper low"));
            Assert.Equal("See attachment", mails[1].Body.Trim());
            Assert.Equal("Error.txt", mails[1].Attachments[0].Name);
            Assert.Contains(">Message: scale xxx", Text(mails[1].Attachments[0]));
            Assert.Contains(">Message: till 3 offline", mails[2].Body);
            Assert.Contains(">Message: drawer jammed next day", mails[3].Body);
            Assert.Contains(">Message: till 4 offline", mails[4].Body);
        }
    }

    /// <summary>
    /// pyftpdlib serving a fresh folder with one user who may write.
    /// </summary>
    public class FtpFixture : IDisposable
    {
        public const string User = "labels", Password = "ftp-pw-3";
        /// <summary>
        /// Each fixture gets its own served root and port, set before the constructor body runs.
        /// </summary>
        public readonly string Root = LocalServer.TempDir();
        public readonly int Port = LocalServer.FreePort();
        private readonly Process _server;

        public FtpFixture()
        {
            // -w gives the user write permission, so uploads from the price tests land in Root.
            _server = LocalServer.Start("/usr/bin/python3", $"-m pyftpdlib -i 127.0.0.1 -p {Port} -d {Root} -u {User} -P {Password} -w", Port);
        }

        public void Dispose() => LocalServer.Stop(_server);
    }

    /// <summary>
    /// All tests share one server and root. The price tests therefore compare the root's files
    /// before and after, instead of assuming it is empty.
    /// </summary>
    public class FtpTests : IClassFixture<FtpFixture>
    {
        private readonly FtpFixture _ftp;
        public FtpTests(FtpFixture ftp) => _ftp = ftp;

        [Fact]
        public void MirrorsATreeSkippingFilesAlreadyThereAndDownloadsOneFile()
        {
            // The server serves whatever lies under Root, so the remote tree is built directly on
            // disk.
            var remote = Path.Combine(_ftp.Root, "tree");
            Directory.CreateDirectory(Path.Combine(remote, "sub folder"));
            File.WriteAllText(Path.Combine(remote, "prices.csv"), "new prices");
            File.WriteAllText(Path.Combine(remote, "kept.txt"), "remote copy");
            File.WriteAllText(Path.Combine(remote, "sub folder", "deep.txt"), "deep file");
            var local = LocalServer.TempDir();
            // A local file with the same name must stay untouched, because the mirror skips files
            // that already exist.
            File.WriteAllText(Path.Combine(local, "kept.txt"), "local copy");

            FtpHelper.DownloadFtpDirectory($"ftp://127.0.0.1:{_ftp.Port}/tree", new NetworkCredential(FtpFixture.User, FtpFixture.Password), local);

            Assert.Equal("new prices", File.ReadAllText(Path.Combine(local, "prices.csv")));
            Assert.Equal("local copy", File.ReadAllText(Path.Combine(local, "kept.txt")));
            Assert.Equal("deep file", File.ReadAllText(Path.Combine(local, "sub folder", "deep.txt")));

            File.Delete(Path.Combine(local, "prices.csv"));
            // DownloadFile takes host:port without a scheme and a path from the FTP root. A
            // missing file or a wrong password is reported as false.
            Assert.True(FtpHelper.DownloadFile($"127.0.0.1:{_ftp.Port}", FtpFixture.User, FtpFixture.Password, "/tree/prices.csv", local));
            Assert.False(FtpHelper.DownloadFile($"127.0.0.1:{_ftp.Port}", FtpFixture.User, FtpFixture.Password, "/tree/none.csv", local));
            Assert.False(FtpHelper.DownloadFile($"127.0.0.1:{_ftp.Port}", FtpFixture.User, "wrong", "/tree/prices.csv", local));
            // Comparing bytes shows that the download after the delete brought back the whole
            // file.
            Assert.Equal(File.ReadAllBytes(Path.Combine(remote, "prices.csv")), File.ReadAllBytes(Path.Combine(local, "prices.csv")));
        }

        /// <summary>
        /// The address defaults to this server only when null, so an empty string passed by a
        /// caller is kept.
        /// </summary>
        ServerConfigModel Config(bool enabled, string password = FtpFixture.Password, string address = null) => new ServerConfigModel
        {
            ElectronicPriceEnabled = enabled,
            ElectronicPriceType = ElectronicPriceType.Smarti_Kette,
            ElectronicPriceAddress = address ?? $"127.0.0.1:{_ftp.Port}",
            ElectronicPriceUsername = FtpFixture.User,
            ElectronicPricePassword = password,
        };

        /// <summary>
        /// The first item fills every field, including promo dates and a description whose hyphen
        /// and euro sign the label row drops. The second item leaves most optional fields unset.
        /// </summary>
        static readonly ItemForElectronicPriceModel[] Items =
        {
            new ItemForElectronicPriceModel { ItemCode = "000123", Description = "Latte-Intero 1L €", FinalPrice = 1.5, DiscountVal = 0.3, DiscountPerc = 20, UnitPrice = 1.8,
                Stock = 12, Ean = "8001234567890", UM = "L", FinalPriceForUM = 1.5, UnitPriceForUM = 1.8, Plu = 42, EanList = "8001234567890",
                FromPromoDisc = new DateTime(2024, 3, 1), ToPromoDisc = new DateTime(2024, 3, 15), PromoType = "SC", TotalPrice = 1.5 },
            new ItemForElectronicPriceModel { ItemCode = "000124", Description = "Pane", FinalPrice = 2, UnitPrice = 2, Stock = 3, Ean = "2000000000001", UM = "KG", TotalPrice = 2 },
        };

        [Fact]
        public void ShelfLabelRowsAndFlagAreWrittenAndUploaded()
        {
            // The invariant culture makes decimals print with a dot, as the expected rows show.
            // The finally block restores the old culture.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // Send also keeps its files under ServerBasePath/ElectronicPrice, so each test points
            // that path at a fresh folder.
            GlobalServerProperty.Instance().ServerBasePath = LocalServer.TempDir();
            // Other tests upload into the same root, so only the files added after this snapshot
            // are checked.
            var before = Directory.GetFiles(_ftp.Root);
            try
            {
                Assert.True(ElectronicPriceManager.Send(Items, Config(true)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // Sorting by name puts the .csv before the .flg file that shares its base name.
            var uploaded = Directory.GetFiles(_ftp.Root).Except(before).OrderBy(f => f).ToArray();
            Assert.Equal(2, uploaded.Length);
            Assert.EndsWith(".csv", uploaded[0]);
            Assert.Equal(Path.ChangeExtension(uploaded[0], ".flg"), uploaded[1]);
            // Rows are separated by semicolons and end with one. For example, 2024-03-01 becomes
            // 01-03-24. Unset per-unit prices print 0, while an unset Plu, EanList, dates and
            // promo type stay empty.
            Assert.Equal(new[]
            {
                "000123;LatteIntero 1L ;1.5;0.3;20;1.8;12;8001234567890;L;1.5;1.8;42;8001234567890;01-03-24;15-03-24;SC;1.5;",
                "000124;Pane;2;0;0;2;3;2000000000001;KG;0;0;;;;;;2;",
            }, File.ReadAllLines(uploaded[0]));
            Assert.Equal(" ", File.ReadAllText(uploaded[1]));
            var local = Path.Combine(GlobalServerProperty.Instance().ServerBasePath, "ElectronicPrice");
            // The local folder holds the same two file names that were uploaded.
            Assert.Equal(uploaded.Select(Path.GetFileName), Directory.GetFiles(local).Select(Path.GetFileName).OrderBy(f => f));
        }

        [Fact]
        public void ShelfLabelsDisabledSendNothingAndAFailedUploadIsFalse()
        {
            var basePath = LocalServer.TempDir();
            GlobalServerProperty.Instance().ServerBasePath = basePath;
            var before = Directory.GetFiles(_ftp.Root);

            // When disabled, Send still returns true and does not even create the local folder.
            Assert.True(ElectronicPriceManager.Send(Items, Config(false)));
            Assert.False(Directory.Exists(Path.Combine(basePath, "ElectronicPrice")));

            // An empty address still writes both files locally, and Send returns true.
            Assert.True(ElectronicPriceManager.Send(Items, Config(true, address: "")));
            Assert.Equal(2, Directory.GetFiles(Path.Combine(basePath, "ElectronicPrice")).Length);

            Thread.Sleep(1100); // a new file name
            // A wrong password makes Send return false. The root then holds the same files as
            // before all three calls.
            Assert.False(ElectronicPriceManager.Send(Items, Config(true, password: "wrong")));
            Assert.Equal(before, Directory.GetFiles(_ftp.Root));
        }
    }
}
