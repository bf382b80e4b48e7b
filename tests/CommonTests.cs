/*
 * Tests several helpers of the Common libraries as xUnit facts: a message pipe between server
 * functions, barcode parsing by balance masks, a paged virtual collection, configuration defaults,
 * and device import and export rows. The nested Function classes add each incoming message to a
 * locked list and poll it through Got, so a test can wait for messages that arrive on other
 * threads. Watcher is built with the start, in-server, stop and error subtypes and Speaker with
 * the error subtype only. The first fact depends on that split.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Enum;
using Common.FunctionsHelper;
using Common.GlobalProperties;
using Common.Helper;
using Common.Model;
using StandardHelper.Helper;
using VisualApplicationFramework.Controls.Virtualization;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        /// <summary>
        /// Lifecycle overrides are empty, so only message routing is exercised; Received is filled
        /// from IncomingMsg and read by Got, both under the same lock.
        /// </summary>
        abstract class Function : ServerFunction
        {
            public readonly List<MsgModels> Received = new List<MsgModels>();
            protected Function(Functions name, params MsgSubType[] subTypes) : base(name, subTypes) { }
            protected override void OnStartup() { }
            protected override void IncomingMsg(MsgModels msg) { lock (Received) Received.Add(msg); }
            public override void Stop() { }
            protected override void dispose() { }
            /// <summary>
            /// The payload ID of 7 is what the first fact looks for on the receiving side.
            /// </summary>
            public void Say(MsgSubType subType) => SendMessage(this, MsgType.ServerFunction, subType, new Models { ID = 7 });
            public bool Got(MsgSubType subType, Func<MsgModels, bool> match)
            {
                // Polls up to 100 times, sleeping 50 ms after each miss, so about five seconds. It
                // returns false instead of throwing, which lets a test assert absence as well as
                // presence.
                for (int i = 0; i < 100; i++, Thread.Sleep(50))
                    lock (Received) if (Received.Any(m => m.MsgSubType == subType && match(m))) return true;
                return false;
            }
        }
        class Watcher : Function { public Watcher() : base((Functions)1, MsgSubType.ServerFunctionStart, MsgSubType.ServerFunctionInServer, MsgSubType.ServerFunctionStop, MsgSubType.ServerFunctionError) { } }
        class Speaker : Function { public Speaker() : base((Functions)2, MsgSubType.ServerFunctionError) { } }

        [Fact]
        public void MessageBusDeliversToListenersButNotToTheSender()
        {
            var watcher = new Watcher();
            var speaker = new Speaker();
            // Matching on the sender instance keeps messages from other functions from counting.
            Func<MsgModels, bool> fromSpeaker = m => m.Sender == speaker;
            // The start message is expected before speaker.Start is called, so constructing the
            // function is expected to announce it.
            Assert.True(watcher.Got(MsgSubType.ServerFunctionStart, fromSpeaker));
            speaker.Start();
            Assert.True(watcher.Got(MsgSubType.ServerFunctionInServer, fromSpeaker));
            speaker.Say(MsgSubType.ServerFunctionError);
            // The error must carry the Models with ID 7 and must not read as a CustomerModel
            // array, so TryGetModel and TryGetModels are expected to tell payload types apart.
            Assert.True(watcher.Got(MsgSubType.ServerFunctionError, m => fromSpeaker(m) && m.TryGetModel(out Models model) && model.ID == 7 && !m.TryGetModels(out CustomerModel[] none)));
            // Speaker is built with the error subtype, yet it must not receive its own error; this
            // waits the full five seconds before failing.
            Assert.False(speaker.Got(MsgSubType.ServerFunctionError, m => true));
            speaker.Dispose();
            Assert.True(watcher.Got(MsgSubType.ServerFunctionStop, fromSpeaker));
            // a disposed function leaves the pipe, so a new one of its kind takes its place; these are made on
            // a pool thread, out of any method named like Start
            Speaker OnPool() { var made = Task.Run(() => new Speaker()); SpinWait.SpinUntil(() => made.IsCompleted); return made.Result; }
            OnPool().Dispose();
            // next must receive the watcher's error after the earlier pool-made speaker was
            // disposed.
            var next = OnPool();
            watcher.Say(MsgSubType.ServerFunctionError);
            Assert.True(next.Got(MsgSubType.ServerFunctionError, m => m.Sender == watcher));
            next.Dispose();
            watcher.Dispose();
        }

        [Fact]
        public void PluHelperParsesPriceWeightAndBagBarcodes()
        {
            // As the asserts show, the leading GG digits select the balance by BalanceGroup, and
            // the remaining letters mark the fields read.
            var balances = new[]
            {
                new BalanceModel { Mask = "GGUUUUPPPPPPC", BalanceGroup = 21, TypeOperation = TypeOperation.Plu },
                new BalanceModel { Mask = "GGUUUUKKKKKKC", BalanceGroup = 22, TypeOperation = TypeOperation.PluAndWeight },
                new BalanceModel { Mask = "GGBBBBBBBBBBC", BalanceGroup = 23, TypeOperation = TypeOperation.BagAndNom },
            };
            // Against GGUUUUPPPPPPC, 21 picks the first balance, 1234 is the PLU and 001250 gives
            // price 1250; the last digit 5 is not read into any asserted field.
            var price = PluHelper.ParseBarcode("2112340012505", balances);
            Assert.True(price.IsPlu);
            Assert.Equal((1234, 1250, 21), (price.Plu, price.Price, price.BalanceGroup));
            Assert.Null(price.Weight);

            // Against GGUUUUKKKKKKC, 22 picks the second balance, 0042 gives PLU 42 and 001500
            // gives weight 1500; the matched balance itself is expected back.
            var weight = PluHelper.ParseBarcode("2200420015008", balances);
            Assert.Equal((42, 1500), (weight.Plu, weight.Weight));
            Assert.Same(balances[1], weight.Balance);

            // Against GGBBBBBBBBBBC, 23 picks the third balance and 0000000123 gives bag 123.
            var bag = PluHelper.ParseBarcode("2300000001234", balances);
            Assert.True(bag.IsBag);
            Assert.Equal(123, bag.Bag);

            // No balance has group 24, so neither kind is expected.
            var none = PluHelper.ParseBarcode("2400420015008", balances);
            Assert.False(none.IsPlu || none.IsBag);

            // BalanceGroup is left at its default while the code starts with 24, and MaskOnBag
            // still yields PLU 1234 and price 1250.
            var onBag = PluHelper.ParseBarcodeOnBag("2412340012505", new BalanceModel { Mask = "BBBBBBBBBBBBC", MaskOnBag = "GGUUUUPPPPPPC" });
            Assert.Equal((true, 1234, 1250), (onBag.IsPlu, onBag.Plu, onBag.Price));
        }

        /// <summary>
        /// The provider serves Total rows whose ID equals their index. FetchRange trims the count
        /// to the rows left, for example (2900, 500) gives 100 rows with 3000 in total, and it
        /// gives an empty list past the end. Fails makes every fetch throw.
        /// </summary>
        class Rows : IItemsProvider<CustomerModel>
        {
            public int Total = 3000;
            public bool Fails;
            public int FetchCount() => Total;
            public IList<CustomerModel> FetchRange(int startIndex, int count) => Fails ? throw new TimeoutException() :
                Enumerable.Range(startIndex, Math.Max(0, Math.Min(count, Total - startIndex))).Select(i => new CustomerModel { ID = i }).ToList();
        }

        [Fact]
        public void VirtualCollectionPagesAProvider()
        {
            var rows = new Rows();
            var list = new NewVirtualCollection<CustomerModel>(rows, 500);
            int starts = 0, stops = 0;
            // Interlocked is used because load events may be raised off the test thread.
            list.OnIsLoadStart += (s, e) => Interlocked.Increment(ref starts);
            list.OnIsLoadStop += (s, e) => Interlocked.Increment(ref stops);
            int resets = 0;
            list.CollectionChanged += (s, e) => { if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset) resets++; };
            list.RefreshAll();
            Assert.Equal(3000, list.Count);
            Assert.Equal(0, list[0].ID);
            Assert.Equal(1460, list[1460].ID);
            // Index 3000 is one past the last row and is expected to read as null instead of
            // throwing.
            Assert.Null(list[3000]);
            Assert.Equal(-1, list.IndexOf(new CustomerModel()));
            // The reads above must have started at least two loads and finished one within ten
            // seconds.
            Assert.True(SpinWait.SpinUntil(() => stops >= 1, 10000));
            Assert.True(starts >= 2);

            // Refresh(3000) after growing the provider is expected to bring in the new row 3000.
            rows.Total = 3001;
            list.Refresh(3000);
            Assert.Equal(3001, list.Count);
            Assert.Equal(3000, list[3000].ID);
            // both refreshes tell bound views to read the rows again
            Assert.Equal(2, resets);

            // a failed page leaves no load pending and is asked for again on the next read
            rows.Fails = true;
            // While fetches throw, the read is expected to give null instead of the exception.
            Assert.Null(list[500]);
            rows.Fails = false;
            Assert.Equal(500, list[500].ID);
            Assert.Equal(2000, list[2000].ID);
            Assert.True(SpinWait.SpinUntil(() => !list.IsLoading, 5000));
        }

        [Fact]
        public void ConfigurationSetupDefaults()
        {
            // The test expects port 12000, it-IT and a one-pixel-wide default bitmap from a fresh
            // instance.
            var config = ConfigurationSetup.Instance();
            Assert.Equal(12000, config.ComunicationPort);
            Assert.Equal("it-IT", config.DefaultLanguage);
            Assert.Equal(1, config.DefaultLoadBitmap.Width);
        }

        [Fact]
        public void DeviceHelperReadsEachImportFormatAndWritesExportRows()
        {
            // Each tuple holds the import type, the raw row, the expected barcode and the expected
            // quantity. Leading zeros are expected to be dropped from barcodes, and a quantity
            // that is not a number, as "x", is expected to read as 1.
            var rows = new (DeviceImportType, string, string, int)[]
            {
                (DeviceImportType.Carlo, "8001234567890|3", "8001234567890", 3),
                (DeviceImportType.Datalogic_Italy, "0000012345678|x", "12345678", 1),
                (DeviceImportType.Datalogic_Spain, "8001234567890|2", "8001234567890", 2),
                (DeviceImportType.Metal_PDT, "I" + new string('0', 22) + "8001234567890000004", "8001234567890", 4),
                (DeviceImportType.Metal_PDT, "12345678,5", "12345678", 5),
                (DeviceImportType.Metal_PPT, "0000000123456 7", "123456", 7),
                (DeviceImportType.VC, "000018001234567890     12", "8001234567890", 12),
            };
            foreach (var (type, row, barcode, quantity) in rows)
            {
                Assert.Equal(barcode, DeviceHelper.GetBarcode(row, type));
                Assert.Equal(quantity, DeviceHelper.GetQuantity(row, type));
            }
            // An empty row gives quantity 0.
            Assert.Equal(0, DeviceHelper.GetQuantity("", DeviceImportType.Carlo));

            // With the invariant culture, the expected strings use a dot as the decimal separator;
            // this changes the culture for the rest of the thread.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var item = new ItemForExportDeviceModel { Barcode = "8001", Description = "Milk", Quantity = 3, Price = 1.2 };
            Assert.Equal("Barcode|Descrizione|Stock|Prezzo|Note", DeviceHelper.GetHeaderExport(DeviceImportType.Carlo));
            // Stock and price are written with two decimals, followed by a Note column holding a
            // dot.
            Assert.Equal("8001|Milk|3.00|1.20|.", DeviceHelper.GetExportRow(DeviceImportType.Carlo, item));
            Assert.Equal("8001|Milk|1.20|1.20", DeviceHelper.GetExportRow(DeviceImportType.Datalogic_Italy, item));
            // VC has no export row, so null is expected.
            Assert.Null(DeviceHelper.GetExportRow(DeviceImportType.VC, item));
        }
    }
}
