/*
 * Checks the Service's operations end to end against a StandInServer that keeps saved models in
 * memory, one operation family per test. Each test saves its data with server.Save, calls the
 * operation through the Service from the fixture, and checks both the answer and the stored
 * models; server.Records reads back what is kept, and saved models are the same instances later
 * read or changed. One RevertDocuments call goes through the plain JsonServiceClient to the
 * fixture's port instead. Because IClassFixture shares one server among all tests of the class,
 * checks compare deltas, filter by their own IDs, or delete the rows they added.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Client.Services;
using Common.Enum;
using Common.Model;
using Common.Model.Filter;
using Common.Model.Imports;
using Common.Model.Inventory;
using Common.Service.ServiceModel.Documents.Request;
using Common.Service.ServiceModel.Items.Request;
using Common.Service.ServiceModel.Restaurant.Request;
using Server;
using ServiceStack;
using StandardHelper.Helper;
using StandardHelper.Models.Filter;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The operations whose answer the server stand-in computes, one family a test, each with one harmless mistake.
    /// </summary>
    public class OperationTests : IClassFixture<ServiceFixture>
    {
        readonly StandInServer server;
        readonly Service s;
        readonly JsonServiceClient plain;

        public OperationTests(ServiceFixture fixture)
        {
            server = fixture.Server;
            s = fixture.Service;
            plain = new JsonServiceClient($"http://127.0.0.1:{fixture.Port}");
        }

        /// <summary>
        /// GetUninitializedObject skips constructors and field initializers, so every filter field
        /// is left at its default, such as CurrentPage 0 and ItemsPerPage 0, and the filter sets no
        /// limits.
        /// </summary>
        static F All<F>() where F : PagedFilter => (F)FormatterServices.GetUninitializedObject(typeof(F));

        /// <summary>
        /// Pages count from 0: with three rows and a size of 2, page 1 holds only the third row.
        /// </summary>
        static F Page<F>(int page, int size) where F : PagedFilter
        {
            var filter = All<F>();
            filter.CurrentPage = page;
            filter.ItemsPerPage = size;
            return filter;
        }

        /// <summary>
        /// The summary grows by the rows added: their count and the total of their amounts.
        /// </summary>
        static void Grows(Func<SummaryModel> summary, Action add, int count, double total)
        {
            // Only the difference is checked, so rows other tests saved on the shared server do
            // not matter.
            var before = summary();
            add();
            var after = summary();
            Assert.Equal(before.Count + count, after.Count);
            // Totals are doubles, so they are compared to 6 decimal places.
            Assert.Equal(before.Total + total, after.Total, 6);
        }

        /// <summary>
        /// Saves a cash sale on cash register 1 unless told otherwise; the returned model is the
        /// stored one, so its Confirmed flag reflects later operations.
        /// </summary>
        DocumentsModel Sale(DateTime date, string number, long cash = 1, long? customer = null) =>
            server.Save(new DocumentsModel { Type = DocumentType.CashTransaction, Date = date, Number = number, CashID = cash, CustomerID = customer });

        [Fact]
        public void StatisticsAndSummariesTotalTheStoredRows()
        {
            var day = new DateTime(2001, 3, 4);
            server.Save(new DocumentsModel { Date = day.AddHours(9), Total = 10 });
            server.Save(new DocumentsModel { Date = day.AddHours(18), Total = 5.5 });
            server.Save(new DocumentsModel { Date = day.AddDays(1), Total = 2 });
            // Rows are grouped by day: 10 and 5.5 on the first day give count 2 and total 15.5,
            // the next day has 1 row of 2.
            var days = s.GetStatistics(default(StatisticType), day, day.AddDays(2), All<StatisticsFilter>()).StatisticModels;
            Assert.Equal(new[] { (day, 2, 15.5), (day.AddDays(1), 1, 2.0) }, days.Select(d => (d.Date, d.Count, d.Total)));
            Assert.Equal(2, s.GetAdvanceStatistic(All<AdvancedStatisticsFilter>()).StatisticModels.Single(d => d.Date == day).Count);
            // A range whose start is after its end gives no days.
            Assert.Empty(s.GetStatistics(default(StatisticType), day.AddDays(2), day, All<StatisticsFilter>()).StatisticModels);

            Grows(() => s.GetSummaryAccountingLegerEntry(All<AccountingLeadgerEntryFilter>()).SummaryModel,
                () => { server.Save(new AccountingLeadgerEntryModel { Amount = 7 }); server.Save(new AccountingLeadgerEntryModel { Amount = -3 }); }, 2, 4);
            Grows(() => s.GetSummaryPaymentsLegerEntry(All<PaymentsLeadgerEntryFilter>()).SummaryModel, () => server.Save(new PaymentsLeadgerEntryModel { Amount = 12 }), 1, 12);
            Grows(() => s.GetSummaryItemLegerEntry(All<ItemLeadgerEntryFilter>()).SummaryModel, () => server.Save(new ItemLeadgerEntryModel { Quantity = 4 }), 1, 4);
            Grows(() => s.GetSummaryItemValueLegerEntry(All<ItemValueLeadgerEntryFilter>()).SummaryModel, () => server.Save(new ItemValueLeadgerEntryModel { Amount = 40 }), 1, 40);
            Grows(() => s.GetSummaryPointFidelityLegerEntry(All<PointFidelityLeadgerEntryFilter>()).SummaryModel, () => server.Save(new PointFidelityLeadgerEntryModel { Points = 25 }), 1, 25);
            Grows(() => s.GetSummaryPayments(All<PaymentsFilter>()).SummaryModel, () => server.Save(new PaymentsModel { Amount = 99.5 }), 1, 99.5);
            Grows(() => s.GetSummaryRates(All<RatesFilter>()).SummaryModel, () => server.Save(new RatesModel { Amount = 30 }), 1, 30);
            // Each document's total is 100 plus its type's number, so the expected total shows
            // which type was counted: 104 means PackingSlipBuy converts to 4.
            Func<DocumentType, Action> document = type => () => server.Save(new DocumentsModel { Type = type, Total = 100 + (int)type });
            Grows(() => s.GetSummarySuppInvoice(All<DocumentsFilter>()).SummaryModel, document(DocumentType.InvoiceBuy), 1, 100);
            Grows(() => s.GetSummarySuppPackingSlip(All<DocumentsFilter>()).SummaryModel, document(DocumentType.PackingSlipBuy), 1, 104);
            Grows(() => s.GetSummaryCustInvoice(All<DocumentsFilter>()).SummaryModel, document(DocumentType.InvoiceSell), 1, 105);
            Grows(() => s.GetSummaryCustPackingSlip(All<DocumentsFilter>()).SummaryModel, document(DocumentType.PackingSlipSell), 1, 106);
            Grows(() => s.GetSummarySellCashBarrier(All<DocumentsFilter>()).SummaryModel, document(DocumentType.CashTransaction), 1, 103);
        }

        [Fact]
        public void DailyClosingReImportVariationsAndReSending()
        {
            var day = new DateTime(2002, 5, 6);
            var sales = new[] { Sale(day, "1"), Sale(day.AddHours(2), "2"), Sale(day.AddDays(1), "3") };
            // Closing the day confirms the cash sales on every date, including the one on the next
            // day.
            Assert.True(s.DailyClosing().Result);
            Assert.All(sales, d => Assert.True(d.Confirmed));
            Assert.True(s.ReImportDailySell(day).Result);
            // Re-importing a date clears Confirmed only on that date's sales; the next day's sale
            // stays confirmed.
            Assert.Equal(new[] { false, false, true }, sales.Select(d => d.Confirmed));
            // A date with no sales gives false.
            Assert.False(s.ReImportDailySell(day.AddYears(-1)).Result);

            // Save returns each item with its ID, so the IDs can go into the item list.
            var items = new[] { new ItemModel(), new ItemModel(), new ItemModel() }.Select(server.Save).ToArray();
            var list = s.AddOrUpdateItemList(new ItemListModel { ItemIDs = items.Select(i => i.ID).ToArray() }).ItemListModel;
            Assert.True(s.SendVariations(false, 1, 1, false, day, list.ID).Result);
            // Only the second item of the list is recorded as sent.
            Assert.Equal(new[] { items[1].ID }, server.Records<StandInServer.SentVariations>().Single().ItemIDs);
            Assert.False(s.SendVariations(false, 0, 0, false, day, -1).Result);
            // Deleting the archive of a date with no sent records gives false; the right date
            // gives true and removes them.
            Assert.False(s.DeleteSendVariationsArchive(day.AddDays(-1)).Result);
            Assert.True(s.DeleteSendVariationsArchive(day).Result);
            Assert.Empty(server.Records<StandInServer.SentVariations>());

            Assert.True(s.ReSendSellToCedi(sales[0].ID).Result);
            Assert.False(s.ReSendSellToCedi(-1).Result);
        }

        [Fact]
        public void ItemImportsAndTheImportBuffer()
        {
            Assert.True(s.ImportItem(new ItemModel { Code = "IMP-1", Description = "first" }));
            Assert.True(s.ImportItem(new ItemModel { Code = "IMP-1", Description = "again" }));
            // Importing the same code twice updates one item instead of adding a second, so the
            // second description wins.
            var item = server.Records<ItemModel>().Single(i => i.Code == "IMP-1");
            Assert.Equal("again", item.Description);
            Assert.True(s.ImportBarcodes(new BarcodeImportModel { Code = "IMP-1", Barcode = "8001" }));
            Assert.True(s.ImportItemPlu(new PluImportModel { Code = "IMP-1", Plu = 77 }));
            Assert.True(s.ImportItemPrice(new PriceImportModel { Code = "IMP-1", PriceGroupID = 2, Price = 3.5 }));
            // A second price for the same code and price group replaces the first, leaving one
            // record with price 4.
            Assert.True(s.ImportItemPrice(new PriceImportModel { Code = "IMP-1", PriceGroupID = 2, Price = 4 }));
            // item is the stored instance, so the barcode and PLU imports show on it without
            // reading it again.
            Assert.Equal(("8001", 77, 4.0), (item.Barcode, item.Plu, server.Records<PriceImportModel>().Single(p => p.Code == "IMP-1").Price));
            Assert.True(s.ImportSuppRef(new SupplierReferenceModel()));
            // A barcode for an unknown item code gives false.
            Assert.False(s.ImportBarcodes(new BarcodeImportModel { Code = "NO-SUCH", Barcode = "1" }));
            Assert.False(s.ImportItem(new ItemModel()));

            var rows = new[] { "A", "A", "B" }.Select(no => server.Save(new ImportModel { DocumentNo = no })).ToArray();
            Assert.Equal(3, s.GetImportedBuffersCount(All<ImportModelFilter>()));
            Assert.Equal(rows[2].ID, s.GetImportedBuffers(Page<ImportModelFilter>(1, 2)).Single().ID);
            // Rows are grouped by document number with a row count: A twice, B once.
            Assert.Equal(new[] { ("A", 2), ("B", 1) }, s.GetImportedBuffersDistinct(All<ImportModelFilter>()).Select(d => (d.DocumentNo, d.Rows)));
            rows[2].DocumentNo = "A";
            Assert.True(s.UpdateImportedBuffers(new[] { rows[2] }));
            // After the third row is renamed to A, only one distinct document number remains.
            Assert.Equal(1, s.GetImportedBuffersDistinctCount(All<ImportModelFilter>()));
            Assert.True(s.DeleteImportedBuffers(new[] { rows[0].ID }));
            // Deleting an ID that is already gone gives false.
            Assert.False(s.DeleteImportedBuffers(new[] { rows[0].ID }));
            // Page 0 of size 1 deletes only the first remaining row, rows[1], so rows[2] is left.
            Assert.True(s.DeleteImportedBuffersFromFilter(Page<ImportModelFilter>(0, 1)));
            Assert.Equal(rows[2].ID, s.GetImportedBuffers(All<ImportModelFilter>()).Single().ID);
            Assert.True(s.DeleteImportedBuffersFromFilter(All<ImportModelFilter>()));
            Assert.Equal(0, s.GetImportedBuffersCount(All<ImportModelFilter>()));
        }

        [Fact]
        public void DocumentOperations()
        {
            var day = new DateTime(2003, 7, 8, 10, 0, 0);
            // An invoice that the ticket below points to as its main document.
            var main = server.Save(new DocumentsModel { Type = DocumentType.InvoiceSell, Number = "INV-1" });
            var ticket = Sale(day, "T-9", 4, 12);
            ticket.MainDocumentID = main.ID;
            server.Save(new DocumentLinesModel { DocumentID = ticket.ID, ItemID = 1, Quantity = 2, Amount = 6 });
            // Two lines: 2 pieces for 6 and 1 piece for 4.5, reused by the line, cost and refund
            // checks below.
            server.Save(new DocumentLinesModel { DocumentID = ticket.ID, ItemID = 2, Quantity = 1, Amount = 4.5 });

            Assert.True(s.ConfirmDoc(ticket).DocumentsModel.Confirmed);
            // Once confirmed, the ticket cannot be deleted; neither can its main invoice.
            Assert.False(s.CanDeleteDocument(ticket.ID).Result);
            Assert.False(s.CanDeleteDocument(main.ID).Result);
            // Service.RevertDocuments reads the user from GlobalProperty, a WPF class that Mono cannot load.
            Assert.True(plain.Post(new RevertDocumentsRequest(new[] { ticket.ID }, "anna")).Result);
            // Reverting a document already reverted gives false; afterwards the ticket can be
            // deleted again.
            Assert.False(plain.Post(new RevertDocumentsRequest(new[] { ticket.ID }, "anna")).Result);
            Assert.True(s.CanDeleteDocument(ticket.ID).Result);
            Assert.Equal(main.ID, s.GetDocumentMainDocumentOf(ticket.ID, false).ID);
            // A document with no main document gives null.
            Assert.Null(s.GetDocumentMainDocumentOf(main.ID, false));

            Assert.Equal(new[] { 2.0, 1.0 }, s.LoadDocLine(ticket.ID, 0, null, null).DocumentLinesModels.Select(l => l.Quantity));
            // Lines are found by date, cash register 4 and ticket number, and come back with their
            // amounts negated.
            Assert.Equal(new[] { -6, -4.5 }, s.GetCustDocLineFromTicket(day.Date, 4, "T-9", "anna", true).DocumentLinesModels.Select(l => l.Amount));
            // Tickets are found by date, cash register 4 and customer 12; customer 13 has none.
            Assert.Equal(new[] { "T-9" }, s.GetTicketsFromCashDatetime(day.Date, 4, 12));
            Assert.Empty(s.GetTicketsFromCashDatetime(day.Date, 4, 13));
            // The cost check totals the lines: 6 + 4.5 = 10.5.
            Assert.Equal(10.5, s.GetCheckCostsDocument(new CheckCostsDocumentRequest(ticket)).DocumentsModel.Total);
            Assert.Contains("<Number>T-9</Number>", s.GetDocumentXml(new GetDocumentXmlRequest(ticket.ID)).Xml);
            Assert.Equal(ticket.ID, s.GetSellCashTicket(ticket.ID).DocumentsModel.ID);
            // An invoice is not a cash ticket, so asking for one by its ID gives false.
            Assert.False(s.GetSellCashTicket(main.ID).Result);

            var row = server.Save(new ImportModel { DocumentNo = "DDT-5" });
            Assert.Contains("DDT-5", s.LoadDocToImport().ImportDocumentModels.Select(d => d.DocumentNo));
            // The row is deleted again because ItemImportsAndTheImportBuffer counts every
            // ImportModel on the shared server.
            s.DeleteImportedBuffers(new[] { row.ID });
            var stocked = server.Save(new ItemModel());
            server.Save(new ItemLeadgerEntryModel { ItemID = stocked.ID, Quantity = 3 });
            // An item's stock is the sum of its ledger quantities, here 3.
            Assert.Equal(3, s.GetInventaryItems().ItemModels.Single(i => i.ID == stocked.ID).Stock);

            Assert.False(s.GetDocumentXml(new GetDocumentXmlRequest(-1)).Result);
            // An unknown document ID gives null here, not a false Result.
            Assert.Null(s.CanDeleteDocument(-1));
        }

        [Fact]
        public void NumerationsHandOutCodes()
        {
            server.Save(new NumerationsModel { Type = NumerationType.InvoiceBuy, Prefix = "X", CurrentNumber = 50 });
            server.Save(new NumerationsModel { Type = NumerationType.InvoiceBuy, Default = true, Prefix = "FA", CurrentNumber = 7, NumberLength = 4 });
            // The default numeration is used, not the one with prefix X: 7 plus 1 is 8,
            // zero-padded to 4 digits after FA; each call takes the next number.
            Assert.Equal("FA0008", s.GetDocumentCode(DocumentType.InvoiceBuy));
            Assert.Equal("FA0009", s.GetDocumentCode(DocumentType.InvoiceBuy));
            Assert.Equal(9, s.GetDefaultNumerationDefault(NumerationType.InvoiceBuy).NumerationsModel.CurrentNumber);
            // A type with no numeration gives an empty code, while WarehouseMovement gives null.
            Assert.Equal("", s.GetDocumentCode(DocumentType.PackingSlipBuy));
            Assert.Null(s.GetDocumentCode(DocumentType.WarehouseMovement));

            var items = server.Save(new NumerationsModel { Prefix = "IT", CurrentNumber = 41 });
            // With no NumberLength the number is not padded; the stored model itself moves from 41
            // to 42.
            Assert.Equal("IT42", s.TakeNewItemCode(items).NumerationsModel.GetNumerationCode());
            Assert.Equal(42, items.CurrentNumber);
            server.Save(new NumerationsModel { Type = NumerationType.SellPromo, Prefix = "P", NumberLength = 3 });
            server.Save(new NumerationsModel { Type = NumerationType.ItemList, Prefix = "L", CurrentNumber = 9, NumberLength = 2 });
            server.Save(new NumerationsModel { Type = NumerationType.Order, Prefix = "O", CurrentNumber = 99 });
            // P starts at 0, so it gives 1 padded to P001; L gives 10 and O gives 100, longer than
            // their lengths, without being cut.
            Assert.Equal(("P001", "L10", "O100"), (s.TakeSellPromoCode(), s.GetItemListCode(), s.GetOrderCode()));

            var scale = s.AddOrUpdateBalance(new BalanceModel());
            // A scale with no PLUs gets PLU 1.
            Assert.Equal(1, s.GetNextBalancePlu(scale.ID).Plu);
            s.AddOrUpdatePluList(scale.ID, 1, new[] { new PluModel { ID = 5 }, new PluModel { ID = 9 } });
            s.AddOrUpdatePluList(scale.ID, 2, new[] { new PluModel { ID = 7 } });
            // After the lists add PLUs 5, 9 and 7, the next free PLU is 10, one past the highest.
            Assert.Equal(10, s.GetNextBalancePlu(scale.ID).Plu);
            Assert.False(s.GetNextBalancePlu(-1).Result);
        }

        [Fact]
        public void ItemPricesStocksChecksAndExports()
        {
            var a = server.Save(new ItemModel { Code = "A1", Barcode = "111", Description = "Apples", Brand = "Acme", Price = 2, Plu = 12 });
            var b = server.Save(new ItemModel { Code = "B1", Brand = "Bolt" });
            Assert.True(s.AddOrUpdatePriceTable(a.ID, 2.5, "anna").Result);
            server.Save(new PriceImportModel { Code = "A1", PriceGroupID = 3, Price = 3 });
            // The price table sets 2.5 for price group 1, replacing the item's base price of 2;
            // group 3 takes the imported 3.
            Assert.Equal((2.5, 3.0), (s.GetItemPrice(a.ID, 1).Price, s.GetItemPrice("A1", 3).Price));
            var weighed = s.GetItemPlu(new ParseCodePluModel { Plu = 12 }, 3).ItemModel;
            // A PLU of 12 finds the item, priced for group 3.
            Assert.Equal((a.ID, 3.0), (weighed.ID, weighed.Price));
            Assert.Equal("Apples", s.GetItemInfo(a.ID).ItemModel.Description);

            server.Save(new ItemValueLeadgerEntryModel { ItemID = a.ID, WarehouseID = 1, Quantity = 2, Amount = 10 });
            server.Save(new ItemValueLeadgerEntryModel { ItemID = a.ID, WarehouseID = 1, Quantity = 3, Amount = 20 });
            // Cost is the weighted average over warehouse 1: (10 + 20) / (2 + 3) = 6.
            Assert.Equal(6, s.GetItemCost(a.ID, 1));
            var variants = new[] { new ItemVariantModel { ItemID = a.ID }, new ItemVariantModel { ItemID = a.ID } }.Select(server.Save).ToArray();
            server.Save(new ItemLeadgerEntryModel { ItemID = a.ID, VariantID = variants[0].ID, WarehouseID = 1, Quantity = 5 });
            server.Save(new ItemLeadgerEntryModel { ItemID = a.ID, VariantID = variants[0].ID, WarehouseID = 2, Quantity = 1 });
            // Stock adds up every warehouse: 5 + 1 = 6.
            Assert.Equal(6, s.GetItemsStock(new GetItemsStockRequest(All<ItemsFilter>())).ItemModels.Single(i => i.ID == a.ID).Stock);
            // With true and warehouse 1, only the variant with stock there comes back, holding 5;
            // with false and no warehouse both variants are listed.
            Assert.Equal(new[] { (variants[0].ID, 5.0) }, s.GetItemVariantStocks(a.ID, true, 1).ItemVariantModels.Select(v => (v.ID, v.Stock)));
            Assert.Equal(2, s.GetItemVariantStocks(a.ID, false, null).ItemVariantModels.Length);

            Assert.Null(s.CheckItem(a).Message);
            // A new item repeating the code A1 gets a message, while the stored item itself
            // passes.
            Assert.NotNull(s.CheckItem(new ItemModel { Code = "A1" }).Message);
            Assert.True(s.BulkUpdateItems(new[] { a.ID, b.ID }, new ItemBulkUpdateModel { Brand = "Zed" }, "anna").Result);
            // "ze" finds the updated brand "Zed" regardless of case.
            Assert.Equal(new[] { "Zed" }, s.GetBrands("ze"));
            var row = s.GetItemForExportDevice(DeviceImportType.VC).ItemForExportDeviceModels.Single(r => r.Barcode == "111");
            // The export row carries the item's total stock of 6 and its group-1 price of 2.5.
            Assert.Equal(("Apples", 6.0, 2.5), (row.Description, row.Quantity, row.Price));

            Assert.False(s.GetItemPrice(-1, 1).Result);
            Assert.False(s.BulkUpdateItems(new[] { a.ID, -1 }, new ItemBulkUpdateModel { Brand = "No" }, "anna").Result);
            // The update that included an unknown ID failed as a whole, so a keeps its brand.
            Assert.Equal("Zed", a.Brand);
        }

        [Fact]
        public void ItemListsOrdersAndPayments()
        {
            var changed = new DateTime(2005, 6, 1);
            var items = new[] { new ItemModel(), new ItemModel { PriceChanged = changed }, new ItemModel { PriceChanged = changed, Plu = 4, DepartmentID = 8 } }.Select(server.Save).ToArray();
            // The first two items stored on the shared server, which need not be this test's
            // items; Page(0, 2) below takes the same two.
            var first = server.Records<ItemModel>().Take(2).Select(i => i.ID);
            var list = s.GenerateListFromFilter(Page<ViewItemFilter>(0, 2), "first two", 4, "anna").ItemListModel;
            Assert.Equal(("first two", (long?)4), (list.Name, list.PriceGroupID));
            Assert.Equal(first, list.ItemIDs);
            Assert.Equal(list.ID, s.GetItemList(list.ID).ItemListModel.ID);
            // Items whose price changed in the range are listed, here the second and third.
            Assert.Equal(new[] { items[1].ID, items[2].ID }, s.GetItemListPrice(changed, changed.AddDays(1), false, 4, null, null).ItemListModel.ItemIDs);
            Assert.Equal(new[] { items[1].ID }, s.GetItemListPrice(changed, changed.AddDays(1), false, 4, false, null).ItemListModel.ItemIDs);
            // Passing department 8 leaves out the third item, which is in department 8.
            Assert.Equal(new[] { items[1].ID }, s.GetItemListPrice(changed, changed.AddDays(1), false, 4, null, new long[] { 8 }).ItemListModel.ItemIDs);
            // A range with no price changes gives false.
            Assert.False(s.GetItemListPrice(changed.AddDays(1), changed.AddDays(2), false, 4, null, null).Result);
            var fromDoc = s.CreateItemListFromDoc(new[] { items[0].ID }, "anna", "DOC-1").ItemListModel;
            Assert.Equal(("DOC-1", items[0].ID), (fromDoc.Name, fromDoc.ItemIDs.Single()));
            // An unknown item ID gives no list.
            Assert.Null(s.CreateItemListFromDoc(new[] { -1L }, "anna", "DOC-2").ItemListModel);

            var supplier = s.AddOrUpdateSupplier(new SupplierModel());
            var low = server.Save(new ItemModel { SupplierID = supplier.ID, MinStock = 10, DepartmentID = 3 });
            var none = server.Save(new ItemModel { SupplierID = supplier.ID, MinStock = 1, DepartmentID = 3 });
            server.Save(new ItemModel { SupplierID = supplier.ID, MinStock = 1, DepartmentID = 4 });
            server.Save(new ItemLeadgerEntryModel { ItemID = low.ID, WarehouseID = 2, Quantity = 4 });
            server.Save(new ItemLeadgerEntryModel { ItemID = low.ID, WarehouseID = 9, Quantity = 40 });
            // Only department 3 and warehouse 2 count: the first item has 4 of a minimum 10 there,
            // so 6 are ordered; the second has none of a minimum 1, so 1 is ordered; warehouse 9's
            // 40 and the department 4 item are left out.
            var preOrder = s.GetPreOrder(supplier.ID, 2, false, false, 3).OrderModel;
            Assert.Equal(new[] { (low.ID, 6.0), (none.ID, 1.0) }, preOrder.Lines.Select(x => (x.ItemID, x.Quantity)));
            Assert.False(s.GetPreOrder(-1, 2, false, false, null).Result);

            var orders = new[] { 1.0, 2.0 }.Select(q => server.Save(new OrderModel { SupplierID = supplier.ID, Lines = new[] { new DocumentLinesModel { ItemID = 7, Quantity = q } } })).ToArray();
            var merged = s.MargeOrders(orders.Select(o => o.ID).ToArray()).OrderModel;
            // The orders merge into the first one and the quantities of the same item add up, 1 +
            // 2 = 3; the second order is removed.
            Assert.Equal((orders[0].ID, 3.0), (merged.ID, merged.Lines.Single().Quantity));
            Assert.Null(s.GetOrder(orders[1].ID).OrderModel);
            // Any unknown order ID makes the merge fail.
            Assert.False(s.MargeOrders(new[] { orders[0].ID, -1 }).Result);

            var payment = server.Save(new PaymentsModel { Amount = 20 });
            Assert.True(s.ConfirmPayment(payment).PaymentsModel.Confirmed);
            var rate = server.Save(new RatesModel { Amount = 50 });
            var paid = new DateTime(2004, 1, 2);
            Assert.True(s.PaymentRate(rate, "cash", paid).Result);
            // Paying a rate stamps its PaidOn date on the stored model; paying it again gives
            // false.
            Assert.Equal(paid, rate.PaidOn);
            Assert.False(s.PaymentRate(rate, "cash", paid).Result);
            Assert.False(s.ConfirmPayment(new PaymentsModel { ID = -1 }).Result);
        }

        [Fact]
        public void RestaurantTablesAndOrders()
        {
            var hall = s.AddOrUpdateRestaurantHall(new RestaurantHallModel());
            var fly = s.AddRestaurantTableOnTheFly(hall.ID, "T9", 4, true).RestaurantTableModel;
            Assert.Equal((hall.ID, "T9", 4, true), (fly.HallID.Value, fly.Name, fly.Seats, fly.Temporary));
            Assert.False(s.AddRestaurantTableOnTheFly(-1, "T0", 2, false).Result);
            var tables = new[] { 2, 4 }.Select(n => s.AddOrUpdateRestaurantTable(new RestaurantTableModel { HallID = hall.ID, Seats = n })).ToArray();
            var group = s.MergeRestaurantTables(tables.Select(t => t.ID).ToArray(), new RestaurantTableModel { Name = "1+2" }).RestaurantTableModel;
            // The merged group seats the total of its tables, 2 + 4 = 6, and each table points to
            // the group through GroupID.
            Assert.Equal(6, group.Seats);
            Assert.Equal(group.ID, s.GetRestaurantTable(tables[0].ID).GroupID);
            // Merging a single table gives no group.
            Assert.Null(s.MergeRestaurantTables(new[] { tables[0].ID }, new RestaurantTableModel()).RestaurantTableModel);

            var order = s.OpenRestaurantTableOrder(tables[0].ID, 3).OrderID;
            // Opening a table that already has an open order returns the same order.
            Assert.Equal(order, s.OpenRestaurantTableOrder(tables[0].ID, 3).OrderID);
            // A rectification cannot be printed before the order has been sent to the kitchen.
            Assert.False(s.PrintRestaurantOrderRectification(new PrintRestaurantOrderRectificationRequest(order)).Result);
            Assert.True(s.SendRestaurantOrderToKitchen(new SendRestaurantOrderToKitchenRequest(order)).Result);
            Assert.True(s.ReprintRestaurantOrder(order, new[] { 1L }, "anna").Result);
            Assert.True(s.PrintRestaurantOrderRectification(new PrintRestaurantOrderRectificationRequest(order)).Result);
            // The kitchen send, the reprint and the rectification count as three prints.
            Assert.Equal(3, server.Records<StandInServer.RestaurantOrder>().Single(o => o.ID == order).Prints);
            var payments = s.SplitPayment(new SplitPaymentRequest(order, new[] { new RestaurantOrderPaymentModel { Amount = 10 }, new RestaurantOrderPaymentModel { Amount = 15 } })).RestaurantOrderPaymentModels;
            Assert.All(payments, p => Assert.Equal(order, p.OrderID));
            // The split payments are stored under the order: 10 + 15 = 25.
            Assert.Equal(25, s.GetRestaurantOrderPayments(All<RestaurantOrderPaymentsFilter>()).Where(p => p.OrderID == order).Sum(p => p.Amount));
            Assert.True(s.CloseRestaurantOrder(order, 5).Result);
            Assert.False(s.CloseRestaurantOrder(order, 5).Result);
            // Once the order is closed it cannot be closed or sent again, and opening the table
            // starts a new order.
            Assert.False(s.SendRestaurantOrderToKitchen(new SendRestaurantOrderToKitchenRequest(order)).Result);
            Assert.NotEqual(order, s.OpenRestaurantTableOrder(tables[0].ID, null).OrderID);
            Assert.False(s.OpenRestaurantTableOrder(-1, 2).Result);

            Assert.True(s.ResetRestaurantHallLayout(hall.ID).Result);
            // After the reset the two tables have no group, and the table added on the fly to this
            // hall is no longer listed.
            Assert.Equal(tables.Select(t => (t.ID, (long?)null)), s.GetRestaurantTables(All<RestaurantTablesFilter>()).Where(t => t.HallID == hall.ID).Select(t => (t.ID, t.GroupID)));
            Assert.False(s.ResetRestaurantHallLayout(-1).Result);
        }

        [Fact]
        public void ServerSlavesGetTheirEntities()
        {
            var servers = new[] { new ServerSlaveModel(), new ServerSlaveModel() }.Select(server.Save).ToArray();
            // Both slaves get entities 5 and 6.
            Assert.True(s.AssignServerSlave(default(EntityType), new long[] { 5, 6 }, servers.Select(x => x.ID).ToArray()));
            Assert.True(s.AssignServerSlave(default(EntityType), new long[] { 6, 7 }, new[] { servers[1].ID }));
            Assert.Equal(new long[] { 5, 6 }, s.GetServerSlave(servers[0].ID).EntityIDs);
            // The second assignment adds 7 to the second slave without repeating 6, and leaves the
            // first slave as it was.
            Assert.Equal(new long[] { 5, 6, 7 }, s.GetServerSlave(servers[1].ID).EntityIDs);
            // A list holding an unknown slave ID gives false.
            Assert.False(s.AssignServerSlave(default(EntityType), new long[] { 8 }, new[] { servers[0].ID, -1 }));
            // An empty entity list gives false.
            Assert.False(s.AssignServerSlave(default(EntityType), new long[0], new[] { servers[0].ID }));
        }
    }
}
