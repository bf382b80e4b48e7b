/*
 * Tests the smaller helpers in Common.Helper one by one: EAN check digits and font strings, MD5,
 * RSA with XML keys, XML serialization, INI lookup, QueueManager, LimitedBuffer, SizeHelper,
 * TryGetObject, RepeaterString, the registry, running scripts with a timeout, SqlLiteHelper and
 * Logger. The tests share no state; those that touch the disk or the registry use fresh temporary
 * folders, unique file names or unique keys. Several depend on the platform: the script test
 * writes /bin/sh files and runs chmod, and the logger test points Mono's event log at a local
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Common.Helper;
using Common.Helper.Extention;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class HelperTests
    {
        [Fact]
        public void EanCheckDigitsAndFontString()
        {
            // These digits match the standard EAN-13 weighting 1, 3, 1, 3 from the left: the
            // weighted sum of 400638133393 is 89, and 10 - 9 gives check digit 1, which is
            // appended.
            Assert.Equal("4006381333931", EanHelper.EanNum("400638133393"));
            // A 13-digit input has its last digit replaced by the computed one, so the wrong 0
            // becomes 1.
            Assert.Equal("4006381333931", EanHelper.EanNum("4006381333930"));
            // Seven digits take the EAN-8 weighting 3, 1, 3 from the left: 9638507 sums to 86, so
            // the check digit is 4.
            Assert.Equal("96385074", EanHelper.EanNum("9638507"));
            // Any non-digit makes EanNum return an empty string.
            Assert.Equal("", EanHelper.EanNum("12A4567"));
            Assert.Equal("4AKGDSL*dddjdb+", EanHelper.Ean("400638133393"));
            Assert.Equal(":JGDI*fahe+", EanHelper.Ean("9638507"));
            // 42 is zero-padded after 99 to twelve digits and given its check digit: the weighted
            // sum is 46, so 4 is appended.
            Assert.Equal("9900000000424", EanHelper.EanNumForLastCall(42));
        }

        [Fact]
        public void Md5IsUpperCaseHex()
        {
            // The digest comes out as uppercase hex with no separators.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Md5Helper.CreateMD5("abc"));
        }

        [Fact]
        public void RsaRoundTripWithXmlKey()
        {
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                // Encryption gets only the public key, ToXmlString(false), and decryption the full
                // key pair, ToXmlString(true); both calls get the same final flag.
                var cipher = RsaCryptHelper.RSAEncrypt(Encoding.UTF8.GetBytes("till 7"), rsa.ToXmlString(false), true);
                var plain = RsaCryptHelper.RSADecrypt(cipher, rsa.ToXmlString(true), true);
                Assert.Equal("till 7", Encoding.UTF8.GetString(plain));
            }
        }

        public class Row { public string Code { get; set; } public int Qty { get; set; } }

        [Fact]
        public void XmlSerializeRoundTrip()
        {
            var xml = XmlSerialize.Serialize(new Row { Code = "A1", Qty = 3 });
            var back = XmlSerialize.Deserialize<Row>(xml);
            Assert.Equal("A1", back.Code);
            Assert.Equal(3, back.Qty);
            // XmlSerializer adds namespace declarations to the root, so they are stripped before
            // the exact markup is compared; elements follow the property order.
            Assert.Equal("<Row><Code>A1</Code><Qty>3</Qty></Row>", XElement.Parse(xml).RemoveAllNamespaces().ToString(SaveOptions.DisableFormatting));
            // Serializing null gives null rather than throwing.
            Assert.Null(XmlSerialize.Serialize(null));
        }

        [Fact]
        public void IniKeyAndMissingKey()
        {
            var file = Path.Combine(LocalServer.TempDir(), "a.ini");
            // The file has a section line, a comment line starting with ";", and a key with
            // leading spaces and a value padded with spaces.
            File.WriteAllText(file, "[main]\n; note\n  Server= 127.0.0.1 \nPort=8080\n");
            Assert.Equal("127.0.0.1", IniHelper.GetIniKey(file, "server"));
            // A missing key throws exactly System.Exception, since Assert.Throws does not accept a
            // derived type.
            Assert.Throws<Exception>(() => IniHelper.GetIniKey(file, "user"));
            Assert.Throws<FileNotFoundException>(() => IniHelper.GetIniKey(file + "x", "Port"));
        }

        [Fact]
        public void QueueManagerHandsItemsToOnDequeue()
        {
            var got = new List<int>();
            var done = new ManualResetEventSlim();
            using (var queue = new QueueManager<int>("test", true, 2))
            {
                // The handler may run on another thread, so the list is locked and the final check
                // sorts the items instead of relying on order.
                queue.OnDequeue += (s, e) => { lock (got) { got.Add(e.Data); if (got.Count >= 5) done.Set(); } };
                for (int i = 1; i <= 5; i++) queue.Enqueue(i);
                // Five items trip the event; the 5-second wait fails the test instead of hanging
                // it.
                Assert.True(done.Wait(5000));
                // stopped and started again, it takes new items
                queue.Stop();
                queue.Start();
                // The list already holds five items, so after Reset the sixth item makes the count
                // 6 and sets the event again.
                done.Reset();
                queue.Enqueue(6);
                Assert.True(done.Wait(5000));
            }
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, got.OrderBy(x => x));
        }

        [Fact]
        public void LimitedBufferDropsByAgeAndByCount()
        {
            // Entries older than 1.5 seconds are dropped; the 1.7-second sleep ages "old" past
            // that before "new" is added.
            var byAge = new LimitedBuffer<string>(TimeSpan.FromMilliseconds(1500));
            byAge.Add("old");
            Thread.Sleep(1700);
            byAge.Add("new");
            Assert.Equal(new[] { "new" }, byAge.ToArray());

            var byCount = new LimitedBuffer<string>(2, null);
            // With a limit of two entries, adding "c" leaves only "b" and "c"; the short sleeps
            // separate the insert times.
            foreach (var s in new[] { "a", "b", "c" }) { byCount.Add(s); Thread.Sleep(20); }
            Assert.Equal(new[] { "b", "c" }, byCount.ToArray().OrderBy(x => x));

            var byLogic = new LimitedBuffer<int>(2, x => x);
            foreach (var n in new[] { 5, 1, 3 }) { byLogic.Add(n); Thread.Sleep(20); }
            // With the key selector x => x, adding 5, 1 and 3 leaves 1 and 3.
            Assert.Equal(new[] { 1, 3 }, byLogic.ToArray().OrderBy(x => x));
            Assert.False(byLogic.Exist(x => x > 100));

            var burst = new LimitedBuffer<int>();
            foreach (var n in Enumerable.Range(0, 1000)) burst.Add(n);
            // A buffer made with no limits keeps all 1000 items, and PopFirst returns them in the
            // order they were added.
            Assert.Equal(Enumerable.Range(0, 1000), Enumerable.Range(0, 1000).Select(_ => burst.PopFirst()));
        }

        class Node
        {
            private Node _parent, _child;
            public Node(Node parent) { _parent = parent; if (parent != null) parent._child = this; }
        }

        [Fact]
        public void SizeHelperEstimatesStructsStreamsAndLinkedObjects()
        {
            // A DateTime is a 64-bit value, so its size is 8.
            Assert.Equal(8, SizeHelper<DateTime>.SizeOf(DateTime.Now));
            // A stream is sized as 0 rather than measured.
            Assert.Equal(0, SizeHelper<Stream>.SizeOf(new CryptoStream(new MemoryStream(), new ToBase64Transform(), CryptoStreamMode.Write)));
            // two references of 4 each per node; the child's reference back to its parent is not followed
            var parent = new Node(null);
            new Node(parent);
            // Each node holds two references of 4 bytes, so parent and child together give 16.
            Assert.Equal(16, SizeHelper<Node>.SizeOf(parent));
        }

        [Fact]
        public void TryGetObjectFindsAValueOfTheType()
        {
            // No int in the array: the call returns false.
            Assert.False(new object[] { "a" }.TryGetObject(out int none));
            // The string is skipped and the first int found, 5, comes back through the out
            // parameter.
            Assert.True(new object[] { "a", 5 }.TryGetObject(out int five) && five == 5);
        }

        [Fact]
        public void RepeaterStringGivesCountCopies()
        {
            // A negative or zero count gives an empty string; 3 gives three copies.
            Assert.Equal(new[] { "", "", "---" }, new[] { -1, 0, 3 }.Select(n => StringHelper.RepeaterString(n, "-")));
        }

        [Fact]
        public void RegistryWriteThenRead()
        {
            // A unique subkey under HKEY_CURRENT_USER keeps runs from seeing each other's values;
            // it is created beforehand so WriteRegistry writes into an existing key.
            var key = @"Software\PosTests\" + Guid.NewGuid().ToString("N");
            Registry.CurrentUser.CreateSubKey(key).Close();
            Assert.True(RegistryHelper.WriteRegistry(key, new Dictionary<string, object> { { "Till", 7 } }, Registries.CurrUser));
            // The int 7 written is read back as the string "7".
            Assert.Equal("7", RegistryHelper.ReadRegistry<string>(key, "Till", Registries.CurrUser));
            // A key that does not exist gives null instead of throwing.
            Assert.Null(RegistryHelper.ReadRegistry<string>(key + "x", "Till", Registries.CurrUser));
        }

        [Fact]
        public void ProcessRunsScriptAndKillsOnePastItsTimeout()
        {
            var dir = LocalServer.TempDir();
            var ok = Path.Combine(dir, "ok.sh");
            // The script writes out.txt by a relative name, so the next check only passes if
            // ExecuteBatch runs it with the script's folder as working directory.
            File.WriteAllText(ok, "#!/bin/sh\necho done > out.txt\n");
            var slow = Path.Combine(dir, "slow.sh");
            File.WriteAllText(slow, "#!/bin/sh\nsleep 10\n");
            // The scripts must be made executable before they can be started.
            Process.Start("chmod", $"+x {ok} {slow}").WaitForExit();

            Assert.True(ProcessHelper.ExecuteBatch(ok));
            Assert.Equal("done", File.ReadAllText(Path.Combine(dir, "out.txt")).Trim());
            var watch = Stopwatch.StartNew();
            // The script sleeps 10 seconds, but with a 300 ms wait ExecuteBatch gives up, returns
            // false and the whole call ends within 5 seconds.
            Assert.False(ProcessHelper.ExecuteBatch(slow, waitTime: 300));
            Assert.True(watch.ElapsedMilliseconds < 5000);
            // A script that does not exist gives false, not an exception.
            Assert.False(ProcessHelper.ExecuteBatch(Path.Combine(dir, "none.sh")));
        }

        [Fact]
        public void SqlLiteCreateInsertQueryAndColumnCheck()
        {
            var name = "t" + Guid.NewGuid().ToString("N") + ".db";
            // The full path is built from the application base directory so the file can be
            // checked and deleted later.
            var file = AppDomain.CurrentDomain.BaseDirectory + name;
            var db = new SqlLiteHelper(file);
            // A second helper given only the bare name creates the database, which then exists at
            // the full path: a bare name resolves against the base directory.
            new SqlLiteHelper(name).Create();
            Assert.True(File.Exists(file));
            db.ExecuteNonQuery("create table items(code text, descr text);");
            // The apostrophe in O'Neil checks that inserted values are quoted safely in the
            // statement.
            db.Insert("items", new Dictionary<string, string> { { "code", "1" }, { "descr", "O'Neil" } });
            var table = db.GetDataTable("select descr from items where code = '1'");
            Assert.Equal("O'Neil", table.Rows[0]["descr"]);
            // Column names are matched without regard to case, so "DESCR" finds descr.
            Assert.True(db.ColumnExists("items", "DESCR"));
            Assert.False(db.ColumnExists("items", "price"));
            // A query on a missing table throws exactly System.Exception.
            Assert.Throws<Exception>(() => db.GetDataTable("select * from nothing"));
            File.Delete(file);
        }

        [Fact]
        public void LoggerWritesErrorToLocalEventLog()
        {
            var dir = LocalServer.TempDir();
            // Mono reads MONO_EVENTLOG_TYPE to keep the event log as files in the given folder, so
            // the entry can be read back from disk.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + dir);
            try
            {
                Logger.Error("till offline " + dir);
                // Every file under the folder is read, since the log's own folder layout is not
                // relied on.
                var text = string.Join("\n", Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(File.ReadAllText));
                Assert.Contains("till offline " + dir, text);
                // The entry must also carry the name of the calling test method.
                Assert.Contains(nameof(LoggerWritesErrorToLocalEventLog), text);
            }
            finally
            {
                // The variable is cleared in finally, so a failing assertion does not leave the
                // log redirected for later tests.
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
            }
        }
    }
}
