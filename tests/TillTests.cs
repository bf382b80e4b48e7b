/*
 * Starts a private MariaDB server in a temporary folder on a free port and runs a TillEndpoint
 * against its till database. The tests then check that statements built by PosRevHelper, sent over
 * HTTP with a checksum in the URL, change the tables as expected. TillFixture owns the database
 * process and the endpoint for the whole class, and its Sql helper reads tables directly to
 * compare results. All tests share one database, so rows left by one test remain for the next.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Common.Enum;
using Common.Helper;
using Common.Model.Internal;
using MySqlConnector;
using StandardHelper.Enum;
using Till;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Debian's MariaDB on a fresh data folder and a free loopback port, and the till stand-in on it.
    /// </summary>
    public class TillFixture : IDisposable
    {
        public readonly string ConnectionString;
        public readonly string Url;
        private readonly string _dir = LocalServer.TempDir();
        private readonly Process _database;
        private readonly TillEndpoint _till;

        public TillFixture()
        {
            var dir = _dir;
            var port = LocalServer.FreePort();
            var user = Environment.UserName;
            // Creates the system tables under the fixture folder and must finish before the server
            // starts. Normal root authentication lets the connection string log in as root without
            // a password.
            Process.Start(new ProcessStartInfo("/usr/bin/mariadb-install-db", $"--no-defaults --datadir={dir}/data --auth-root-authentication-method=normal --skip-test-db --user={user}")
            { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
            // No defaults files are read, and the socket, pid file and error log all stay inside
            // the fixture folder. The small InnoDB sizes keep the fresh data folder small.
            _database = LocalServer.Start("/usr/sbin/mariadbd", $"--no-defaults --datadir={dir}/data --socket={dir}/sock --pid-file={dir}/pid --log-error={dir}/error.log " +
                $"--port={port} --bind-address=127.0.0.1 --user={user} --character-set-server=utf8mb4 --innodb-buffer-pool-size=16M --innodb-log-file-size=4M", port);
            ConnectionString = $"Server=127.0.0.1;Port={port};User ID=root;Database=till;SslMode=None";
            var tillPort = LocalServer.FreePort();
            _till = new TillEndpoint(tillPort, ConnectionString);
            _till.Start();
            // The {checksum} placeholder stays in the URL for the helpers to fill per statement;
            // the doubled braces keep it literal in the interpolated string.
            Url = $"http://127.0.0.1:{tillPort}/query?checksum={{checksum}}";
        }

        /// <summary>
        /// Runs one statement on the till's database, values as @p0, @p1...; the first column of the first row back.
        /// </summary>
        public string Sql(string text, params object[] values)
        {
            // Each call opens its own connection, and values bind by position as @p0, @p1 and so
            // on. The scalar is formatted with the invariant culture so decimals use a dot, and a
            // null or DBNull result becomes an empty string.
            using (var connection = new MySqlConnection(ConnectionString))
            using (var command = new MySqlCommand(text, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                return Convert.ToString(command.ExecuteScalar(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public void Dispose()
        {
            // The endpoint stops before the database it queries, and the folder is deleted last.
            _till.Dispose();
            LocalServer.Stop(_database);
            Directory.Delete(_dir, true);
        }
    }

    public class TillTests : IClassFixture<TillFixture>
    {
        private readonly TillFixture _till;
        public TillTests(TillFixture till) => _till = till;

        [Fact]
        public void VatTableAndAnItemWithBarcodeAndPluReachTheTill()
        {
            // The VAT table is sent twice with different timestamps. Five rows remain, so the
            // second send updates rows rather than adding them, and row 005 carries the second
            // timestamp.
            Assert.True(PosRevHelper.SendQuery(PosRevHelper.BuildVatTable("2024-03-01 08:00"), _till.Url));
            Assert.True(PosRevHelper.SendQuery(PosRevHelper.BuildVatTable("2024-03-02 08:00"), _till.Url));
            Assert.Equal("5", _till.Sql("select count(*) from ali__iva"));
            Assert.Equal("IVA AL  22|22.000|5|2024-03-02 08:00", _till.Sql("select concat_ws('|', aidesiva, aiperiva, aicodrep, aidtmagg) from ali__iva where aicodiva = '005'"));

            const string date = "2024-03-02 09:00";
            // The expected row shows the dash and double quotes dropped from the description, the
            // sequence 3 padded to 000003, and 3.456 rounded to 3.460 in both price columns. The
            // row is reached through the barcode and through PLU 42 under 5.
            Assert.True(PosRevHelper.SendQuery(PosRevHelper.BuildItems("1000042", 3, "Caffè-Moka \"250g\"", 0.22, "7", ItemsState.Both, 3.456, SellType.Price, null, null, date), _till.Url));
            Assert.True(PosRevHelper.SendQuery(PosRevHelper.BuildInserOrUpdateBarcode("1000042", "8001234567890", 1, date), _till.Url));
            Assert.True(PosRevHelper.SendQuery(PosRevHelper.BuildInserOrUpdatePlu("1000042", 5, 42, date), _till.Url));
            // This item is stamped earlier than date, and that stamp decides what DeleteItems
            // keeps. The code 1000043 is stored as 000043.
            Assert.True(PosRevHelper.SendQuery(PosRevHelper.BuildItems("1000043", 4, "Pane", 0.04, null, ItemsState.Disabled, 2, SellType.Weight, null, null, "2024-03-01 09:00"), _till.Url));

            Assert.Equal("CaffèMoka 250g|000003|005|007|P|S|3.460|3.460", _till.Sql(
                "select concat_ws('|', prdespro, prcodseq, prcodiva, prcodcat, prflgprz, prflgblo, prprzin1, prprzme4) from pro_dott " +
                "join cod_barr on cbcodpro = prcodpro join cod__plu on cpcodpro = prcodpro where cbcodbar = @p0 and cpidebil = 5 and cpcodplu = '42'", "8001234567890"));
            // sent again unchanged, it keeps the default cash category
            Assert.True(PosRevHelper.SendQuery(PosRevHelper.BuildItems("1000043", 4, "Pane", 0.04, null, ItemsState.Disabled, 2, SellType.Weight, null, null, "2024-03-01 09:00"), _till.Url));
            Assert.Equal("002|000|V|N", _till.Sql("select concat_ws('|', prcodiva, prcodcat, prflgprz, prflgblo) from pro_dott where prcodpro = '000043'"));

            // a full sync drops what it did not send again
            Assert.True(PosRevHelper.SendQuery(PosRevHelper.DeleteItems(date), _till.Url));
            // 000043 last carried the earlier stamp, so only 000042 survives.
            Assert.Equal("000042", _till.Sql("select group_concat(prcodpro) from pro_dott"));

            foreach (var item in new[] { "000042", "000043" })
                Assert.True(PosRevHelper.SendQuery(PosRevHelper.BuildSellPromo(item, new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), "P" + item, "3.46", "10", 2, 1, date), _till.Url));
            Assert.True(PosRevHelper.SendQuery(PosRevHelper.DeletePromoByItem("000042"), _till.Url));
            // Deleting by item removes only that item's promotion.
            Assert.Equal("000043", _till.Sql("select group_concat(pzcodpro) from pre__zzi"));
        }

        [Fact]
        public void ReceiptIsReadWithItsLinesMarkedExportedAndItsDayReimported()
        {
            const string insertHeader = "insert into sto_docu (sdideatt, sdidecom, sdindice, sdtotord, sdcodpag, sddtmdoc, sdflgexp) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)";
            const string insertLine = "insert into sto_prod (spideatt, spidecom, spindice, spproord, spcodice, spdescri, spquanti, spprztot, spcodiva) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)";
            // Receipt 15 goes in unexported (flag 0) with two lines. Receipt 16 is already
            // exported (flag 1), and its line is inserted before its header. Dates are stored as
            // day/month/year text.
            _till.Sql(insertHeader, "07", "0001", "15", 5.9, "01", "01/03/24 10:15", "0");
            _till.Sql(insertLine, "07", "0001", "15", "1", "000042", "CaffeMoka 250g", 1, 3.9, "005");
            _till.Sql(insertLine, "07", "0001", "15", "2", "000043", "Pane", 0.5, 2, "002");
            _till.Sql(insertLine, "07", "0001", "16", "1", "000043", "Pane", 1, 4, "002");
            _till.Sql(insertHeader, "07", "0001", "16", 4, "01", "02/03/24 11:00", "1");

            // Only receipt 15 is unexported, and its total comes back with three decimals.
            var header = PosRevHelper.GetFirstPosTransHeader(_till.Url);
            Assert.Equal(("07", "0001", "15", "5.900", "01", "01/03/24 10:15"), (header.sdideatt, header.sdidecom, header.sdindice, header.sdtotord, header.sdcodpag, header.sddtmdoc));
            // The lines come back in no stated order, so they are sorted by line number. Receipt
            // 16's line must not be among them.
            var lines = PosRevHelper.GetPosTransHeaderLines(_till.Url, header).OrderBy(l => l.spproord).ToArray();
            Assert.Equal(new[] { "000042|CaffeMoka 250g|1.000|3.900|005", "000043|Pane|0.500|2.000|002" },
                lines.Select(l => string.Join("|", l.spcodice, l.spdescri, l.spquanti, l.spprztot, l.spcodiva)));

            Assert.True(PosRevHelper.SendQuery(PosRevHelper.DeleteTicket(header), _till.Url));
            // Once DeleteTicket has run, no unexported receipt is left.
            Assert.Null(PosRevHelper.GetFirstPosTransHeader(_till.Url));

            // Reimporting the day of receipt 15 makes it unexported again, while receipt 16, on
            // another day, keeps its exported flag.
            Assert.True(PosRevHelper.ReImportDailySell(_till.Url, new DateTime(2024, 3, 1)));
            Assert.Equal("15", PosRevHelper.GetFirstPosTransHeader(_till.Url).sdindice);
            Assert.Equal("1", _till.Sql("select sdflgexp from sto_docu where sdindice = '16'"));
        }

        [Fact]
        public void WrongChecksumFailedStatementAndAbsentTillAreRefused()
        {
            // The row count is taken first, so the end can show the refused delete never ran.
            var rows = _till.Sql("select count(*) from ali__iva");
            const string statement = "delete from ali__iva;";
            // The checksum is the MD5 of the statement followed by a fixed suffix, and the
            // endpoint accepts only its lower-case hex form.
            var wrong = _till.Url.Replace("{checksum}", Md5Helper.CreateMD5(statement + "cyneren")); // upper case
            // A raw request with the wrong checksum fails with 403 in its response. SendQuery and
            // GetQuery report the same refusal as false and null.
            Assert.False(HttpsHelper.HttpsRequest(wrong, "POST", 5000, "", "", statement, out var response));
            Assert.Contains("403", response);
            Assert.False(PosRevHelper.SendQuery(statement, wrong));
            Assert.Null(PosRevHelper.GetQuery<PosRevolTransHeader>("select * from sto_docu;", wrong));
            Assert.Equal(rows, _till.Sql("select count(*) from ali__iva"));

            // The same kind of checksum in lower case is accepted. The reply is JSON with Error
            // set to None and each row as an object of column names to text values.
            Assert.True(HttpsHelper.HttpsRequest(_till.Url.Replace("{checksum}", Md5Helper.CreateMD5("select 1 as one;cyneren").ToLower()), "POST", 5000, "", "", "select 1 as one;", out response));
            Assert.Equal("{\"Error\":\"None\",\"Result\":[{\"one\":\"1\"}]}", response);
            // each call leaves the certificate check installed once
            Assert.Single(System.Net.ServicePointManager.ServerCertificateValidationCallback.GetInvocationList(), d => d.Method.Name == "SelfSignedForLocalhost");

            // A statement the database rejects fails the same way as a refused checksum. A port
            // that nothing listens on makes SendQuery return false rather than throw.
            Assert.False(PosRevHelper.SendQuery("insert into nothing values (1);", _till.Url));
            Assert.Null(PosRevHelper.GetQuery<PosRevolTransHeader>("select * from nothing;", _till.Url));
            Assert.False(PosRevHelper.SendQuery("select 1;", $"http://127.0.0.1:{LocalServer.FreePort()}/query?checksum={{checksum}}"));
        }
    }
}
