// Operations of the server stand-in whose request does not have the shape of the generic record path
// (Records.cs); each computes its answer from the request and the stored records, one handler each:
// statistics and summaries count and total the stored rows; closings, confirms, merges and payments
// change the stored records; codes are taken from the stored numerations; item answers come from the
// stored items, prices, ledger entries and variants; restaurant orders are records of this server only.
// An unknown id gives the response's failure (Result false, or a null payload).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common.Enum;
using Common.Model;
using Common.Model.Filter;
using Common.Model.Imports;
using Common.Model.Internal;
using Common.Model.Inventory;
using Common.Model.View;
using Common.Service.ServiceModel.AccountingAccounts.Request;
using Common.Service.ServiceModel.AccountingAccounts.Response;
using Common.Service.ServiceModel.AccountingLeadgerEntry;
using Common.Service.ServiceModel.AdvancedStatistic;
using Common.Service.ServiceModel.Balances;
using Common.Service.ServiceModel.Balances.Response;
using Common.Service.ServiceModel.CashBarrier.Request;
using Common.Service.ServiceModel.CashBarrier.Response;
using Common.Service.ServiceModel.Documents;
using Common.Service.ServiceModel.Documents.Request;
using Common.Service.ServiceModel.Documents.Response;
using Common.Service.ServiceModel.ItemLeadgerEntry.Request;
using Common.Service.ServiceModel.ItemLeadgerEntry.Response;
using Common.Service.ServiceModel.ItemLists.Request;
using Common.Service.ServiceModel.ItemLists.Response;
using Common.Service.ServiceModel.Items.Request;
using Common.Service.ServiceModel.Items.Response;
using Common.Service.ServiceModel.ItemValueLeadgerEntry;
using Common.Service.ServiceModel.Numerations.Request;
using Common.Service.ServiceModel.Numerations.Response;
using Common.Service.ServiceModel.Orders;
using Common.Service.ServiceModel.PaymentMethod;
using Common.Service.ServiceModel.PointFidelityLeadgerEntry;
using Common.Service.ServiceModel.Rates;
using Common.Service.ServiceModel.Request.Items;
using Common.Service.ServiceModel.Restaurant.Request;
using Common.Service.ServiceModel.Restaurant.Response;
using Common.Service.ServiceModel.ServerConfig;
using Common.Service.ServiceModel.ServerSlave;
using Common.Service.ServiceModel.SupplierReference;
using Common.Service.ServiceModel.Views.ViewMeatControl;
using ServiceStack.Text;

namespace Server
{
    public partial class StandInServer
    {
        private readonly Dictionary<(long, long), PluModel[]> _pluLists = new Dictionary<(long, long), PluModel[]>();

        /// <summary>
        /// The order of a restaurant table, from its opening to its closing.
        /// </summary>
        public class RestaurantOrder : Models
        {
            public long TableID { get; set; }
            public int? Covers { get; set; }
            public bool Closed { get; set; }
            public double Discount { get; set; }
            public int Prints { get; set; }
        }

        /// <summary>
        /// A sending of item variations to the tills, archived until its archive is deleted.
        /// </summary>
        public class SentVariations : Models
        {
            public DateTime UpdateDatetime { get; set; }
            public long[] ItemIDs { get; set; }
        }

        private void registerOperations()
        {
            // A supplier reference is stored as an item reference, which the reference queries list.
            On<AddItemReferenceRequest>(r =>
            {
                saveReference(r.SupplierReferenceModel);
                return new AddItemReferenceResponse(r.SupplierReferenceModel);
            });
            // A scale keeps one PLU list for each price group.
            On<AddOrUpdatePluListRequest>(r =>
            {
                lock (_pluLists)
                    _pluLists[(r.BalanceID, r.PriceGroupID)] = r.PluModels;
                return new AddOrUpdatePluListResponse(r.PluModels != null);
            });
            On<GetPluListRequest>(r =>
            {
                lock (_pluLists)
                    return new GetPluListResponse(_pluLists.TryGetValue((r.BalanceID, r.PriceGroupID), out var list) ? list : new PluModel[0]);
            });

            // Statistics: the documents of each day (between the dates given), counted and totalled.
            On<GetStatisticsRequest>(r => new GetStatisticsResponse(statistics(Records<DocumentsModel>().Where(d => (r.FromDate == null || d.Date >= r.FromDate) && (r.ToDate == null || d.Date <= r.ToDate)), r.Filter)));
            On<GetAdvancedStatisticRequest>(r => new GetAdvancedStatisticResponse(statistics(Records<DocumentsModel>(), r.Filter)));
            // Summaries: the rows counted and their amounts totalled (the filters hold only paging, so every row counts).
            On<GetSummaryAccountingLegerEntryRequest>(r => new GetSummaryAccountingLegerEntryResponse(summary<AccountingLeadgerEntryModel>(e => e.Amount)));
            On<GetSummaryPaymentsLegerEntryRequest>(r => new GetSummaryPaymentsLegerEntryResponse(summary<PaymentsLeadgerEntryModel>(e => e.Amount)));
            On<GetSummaryItemLegerEntryRequest>(r => new GetSummaryItemLegerEntryResponse(summary<ItemLeadgerEntryModel>(e => e.Quantity)));
            On<GetSummaryItemValueLegerEntryRequest>(r => new GetSummaryItemValueLegerEntryResponse(summary<ItemValueLeadgerEntryModel>(e => e.Amount)));
            On<GetSummaryPointFidelityLegerEntryRequest>(r => new GetSummaryPointFidelityLegerEntryResponse(summary<PointFidelityLeadgerEntryModel>(e => e.Points)));
            On<GetSummaryPaymentsRequest>(r => new GetSummaryPaymentsResponse(summary<PaymentsModel>(p => p.Amount)));
            On<GetSummaryRatesRequest>(r => new GetSummaryRatesResponse(summary<RatesModel>(p => p.Amount)));
            On<GetSummarySuppInvoiceRequest>(r => new GetSummarySuppInvoiceResponse(summary(DocumentType.InvoiceBuy)));
            On<GetSummarySuppPackingSlipRequest>(r => new GetSummarySuppPackingSlipResponse(summary(DocumentType.PackingSlipBuy)));
            On<GetSummaryCustInvoiceRequest>(r => new GetSummaryCustInvoiceResponse(summary(DocumentType.InvoiceSell)));
            On<GetSummaryCustPackingSlipRequest>(r => new GetSummaryCustPackingSlipResponse(summary(DocumentType.PackingSlipSell)));
            On<GetSummarySellCashBarrierRequest>(r => new GetSummarySellCashBarrierResponse(summary(DocumentType.CashTransaction)));

            // The daily closing confirms the open till sales; re-importing a day's sales opens them again.
            On<DailyClosingRequest>(r => new DailyClosingResponse(confirm(sales(d => !d.Confirmed), true)));
            On<ReImportDailySellRequest>(r => new ReImportDailySellResponse(confirm(sales(d => d.Date.Date == r.Date.Date), false)));
            // Variations: the items of the list, or those whose price changed since the date, from Start a Step
            // at a time, are sent and archived.
            On<SendVariationsRequest>(r =>
            {
                var list = find<ItemListModel>(r.ListID);
                if (r.ListID.HasValue && list == null)
                    return new SendVariationsResponse(false);
                var items = Records<ItemModel>().Where(i => list != null ? list.ItemIDs?.Contains(i.ID) == true : i.PriceChanged >= r.UpdateDatetime).Skip(r.Start);
                var ids = (r.Step > 0 ? items.Take(r.Step) : items).Select(i => i.ID).ToArray();
                if (ids.Length > 0)
                    Save(new SentVariations { UpdateDatetime = r.UpdateDatetime, ItemIDs = ids });
                return new SendVariationsResponse(ids.Length > 0);
            });
            On<DeleteSendVariationsArchiveRequest>(r => new DeleteSendVariationsArchiveResponse(remove<SentVariations>(s => s.UpdateDatetime <= r.UpdateDatetime) > 0));
            On<ReSendSellToCediRequest>(r => new ReSendSellToCediResponse(sales(d => d.ID == r.ID).Count > 0));

            // An item by ID, else the first of the filter's page; the main accounts are all the stored ones, the
            // default price group is the first stored.
            On<GetItemRequest>(r => new GetItemResponse(r.ID.HasValue ? find<ItemModel>(r.ID) : paged(Records<ItemModel>(), r.Filter).FirstOrDefault()));
            On<GetMainAccountingAccountsRequest>(r => new GetMainAccountingAccountsResponse(Records<AccountingAccountsModel>().ToArray()));
            On<GetDefaultPriceGroupRequest>(r => new GetDefaultPriceGroupResponse(Records<PriceGroupsModel>().FirstOrDefault()?.ID));
            // Item views: one for each stored item, with its ID; the supplier views are those of the items of a
            // supplier. A view is found by the item's ID, barcode, code or description; no stored field holds a
            // supplier's reference, so none is found by one.
            On<GetViewItemsRequest>(r => new GetViewItemsResponse(paged(Records<ItemModel>(), r.Filter).Select(i => new ViewItemModel { ID = i.ID }).ToArray()));
            On<GetViewItemsCountRequest>(r => new GetViewItemsCountResponse(Records<ItemModel>().Count));
            On<GetViewItemRequest>(r => new GetViewItemResponse(Records<ItemModel>().FirstOrDefault(i => r.ID.HasValue ? i.ID == r.ID : r.Barcode != null ? i.Barcode == r.Barcode : i.Code == r.CodeInt) is ItemModel i
                ? new ViewItemModel { ID = i.ID } : null));
            On<GetViewItemReferencesRequest>(r => new GetViewItemReferencesResponse(paged(Records<ItemModel>().Where(i => i.SupplierID != null), r.Filter).Select(i => new ViewItemReferenceModel { ID = i.ID }).ToArray()));
            On<GetViewItemReferencesCountRequest>(r => new GetViewItemReferencesCountResponse(Records<ItemModel>().Count(i => i.SupplierID != null)));
            On<GetViewItemReferenceRequest>(r => new GetViewItemReferenceResponse(r.Reference == null && Records<ItemModel>().FirstOrDefault(i => i.SupplierID == r.SupplierID
                && (r.Barcode != null ? i.Barcode == r.Barcode : r.CodeInt != null ? i.Code == r.CodeInt : i.Description == r.Description)) is ItemModel i ? new ViewItemReferenceModel { ID = i.ID } : null));

            // Item imports: an item replaces the stored one of its code, or is added; the others set a member
            // of the item of their code (a price is kept for its price group).
            On<ImportItemRequest>(r =>
            {
                if (string.IsNullOrEmpty(r.ItemModel?.Code))
                    return new ImportItemResponse(false);
                r.ItemModel.ID = item(r.ItemModel.Code)?.ID ?? 0;
                Save(r.ItemModel);
                return new ImportItemResponse(true);
            });
            On<ImportBarcodesRequest>(r => new ImportBarcodesResponse(update<ItemModel>(item(r.BarcodeImportModel?.Code)?.ID, i => i.Barcode = r.BarcodeImportModel.Barcode) != null));
            On<ImportItemPluRequest>(r => new ImportItemPluResponse(update<ItemModel>(item(r.PluImportModel?.Code)?.ID, i => i.Plu = r.PluImportModel.Plu) != null));
            On<ImportItemPriceRequest>(r => new ImportItemPriceResponse(update<ItemModel>(item(r.PriceImportModel?.Code)?.ID, i =>
            {
                r.PriceImportModel.ID = groupPrice(i, r.PriceImportModel.PriceGroupID)?.ID ?? 0;
                Save(r.PriceImportModel);
                i.PriceChanged = DateTime.Now;
            }) != null));
            On<ImportSuppRefRequest>(r => new ImportSuppRefResponse(r.SupplierReferenceModel != null && saveReference(r.SupplierReferenceModel) > 0));
            // The import buffer: its rows of one document number make one distinct document to import.
            On<GetImportedBufferDistinctRequest>(r => new GetImportedBufferDistinctResponse(paged(importedDocuments(), r.Filter).ToArray()));
            On<GetImportedBufferDistinctCountRequest>(r => new GetImportedBufferDistinctCountResponse(importedDocuments().Count()));
            On<DeleteImportedBufferRequest>(r => new DeleteImportedBufferResponse(remove<ImportModel>(m => r.IDs?.Contains(m.ID) == true) > 0));
            On<DeleteImportedBufferFromFilterRequest>(r =>
            {
                var rows = paged(Records<ImportModel>(), r.Filter).ToList();
                return new DeleteImportedBufferFromFilterResponse(remove<ImportModel>(rows.Contains) > 0);
            });

            // Documents: confirmed ones cannot be deleted and can be reverted; a document's lines give its total.
            On<ConfirmedDocumentRequest>(r => new ConfirmedDocumentResponse(update<DocumentsModel>(r.DocumentsModel?.ID, d => d.Confirmed = true)));
            On<RevertDocumentsRequest>(r =>
            {
                var documents = byIds<DocumentsModel>(r.IDs);
                return new RevertDocumentsResponse(documents?.All(d => d.Confirmed) == true && confirm(documents, false));
            });
            On<CanDeleteDocumentRequest>(r => new CanDeleteDocumentResponse(find<DocumentsModel>(r.ID) is DocumentsModel d
                ? new BooleanResponse(!d.Confirmed && !Records<DocumentsModel>().Any(o => o.MainDocumentID == d.ID)) : null));
            On<GetDocumentMainDocumentOfRequest>(r => new GetDocumentMainDocumentOfResponse(find<DocumentsModel>(find<DocumentsModel>(r.ID)?.MainDocumentID)));
            On<LoadDocLineRequest>(r => new LoadDocLineResponse(find<DocumentsModel>(r.DocumentID) == null ? null : lines(r.DocumentID)));
            On<LoadDocToImportRequest>(r => new LoadDocToImportResponse(importedDocuments().ToArray()));
            On<GetCustDocLineFromTicketRequest>(r =>
            {
                var ticket = sales(d => d.Date.Date == r.Date.Date && d.CashID == r.CashCode && d.Number == r.TicketNo).FirstOrDefault();
                var sign = r.NotaCredito ? -1 : 1;
                return new GetCustDocLineFromTicketResponse(ticket == null ? null
                    : lines(ticket.ID).Select(l => new DocumentLinesModel { ItemID = l.ItemID, Quantity = sign * l.Quantity, Amount = sign * l.Amount }).ToArray());
            });
            On<GetTicketsFromCashDatetimeRequest>(r => new GetTicketsFromCashDatetimeResponse(sales(d => d.Date.Date == r.Date.Date && d.CashID == r.CashID
                && (r.CustomerID == null || d.CustomerID == r.CustomerID)).Select(d => d.Number).ToArray()));
            On<GetDocumentXmlRequest>(r =>
            {
                var document = find<DocumentsModel>(r.ID);
                var xml = new StringWriter();
                if (document != null)
                    new System.Xml.Serialization.XmlSerializer(typeof(DocumentsModel)).Serialize(xml, document);
                return new GetDocumentXmlResponse(document == null ? null : xml.ToString());
            });
            On<CheckCostsDocumentRequest>(r => new CheckCostsDocumentResponse(update<DocumentsModel>(r.DocumentsModel?.ID, d => d.Total = lines(d.ID).Sum(l => l.Amount))));
            On<GetInventaryItemsRequest>(r => new GetInventaryItemsResponse(withStock(Records<ItemModel>()).Where(i => i.Stock != 0).ToArray()));
            On<GetSellCashTicketRequest>(r => new GetSellCashTicketResponse(sales(d => d.ID == r.ID).FirstOrDefault()));

            // Numerations: a take hands out the next number of the numeration (of a type: its default one first).
            On<TakeNumerationRequest>(r => new TakeNumerationResponse(take(n => r.NumerationsModel != null ? n.ID == r.NumerationsModel.ID : n.Type == r.NumerationType, r.Increment)));
            On<GetDefaultNumerationDefaultRequest>(r => new GetDefaultNumerationDefaultResponse(take(n => n.Type == r.NumerationType && (n.Default || !r.OnlyDefault), false)));
            On<GetItemListCodeRequest>(r => new GetItemListCodeResponse(take(n => n.Type == NumerationType.ItemList, true)?.GetNumerationCode()));
            On<GetOrderCodeRequest>(r => new GetOrderCodeResponse(take(n => n.Type == NumerationType.Order, true)?.GetNumerationCode()));
            // The next PLU of a scale follows the highest one of its PLU lists.
            On<GetNextBalancePluRequest>(r =>
            {
                lock (_pluLists)
                    return new GetNextBalancePluResponse(find<BalanceModel>(r.BalanceID) == null ? (int?)null
                        : (int)_pluLists.Where(l => l.Key.Item1 == r.BalanceID).SelectMany(l => l.Value ?? new PluModel[0]).Select(p => p.ID).DefaultIfEmpty(0).Max() + 1);
            });

            // Items: a price is that of the price group where one was imported, else the item's own; stocks
            // and costs come from the ledger entries.
            On<GetItemPriceRequest>(r => new GetItemPriceResponse((r.ItemReference != null ? item(r.ItemReference) : find<ItemModel>(r.ItemID)) is ItemModel i ? price(i, r.PriceGroupID) : (double?)null));
            On<AddOrUpdatePriceTableRequest>(r => new AddOrUpdatePriceTableResponse(update<ItemModel>(r.ItemID, i => setPrice(i, r.NewPrice)) != null));
            On<GetItemPluRequest>(r => new GetItemPluResponse(Records<ItemModel>().FirstOrDefault(i => i.Plu != null && i.Plu == r.ParseCodePluModel?.Plu) is ItemModel i
                ? copy(i, c => c.Price = price(i, r.PriceGroupID)) : null));
            On<GetItemCostRequest>(r =>
            {
                var entries = Records<ItemValueLeadgerEntryModel>().Where(e => e.ItemID == r.ItemID && e.WarehouseID == r.WarehouseID).ToList();
                var quantity = entries.Sum(e => e.Quantity);
                return new GetItemCostResponse(quantity != 0 ? entries.Sum(e => e.Amount) / quantity : (double?)null);
            });
            On<GetItemsStockRequest>(r => new GetItemsStockResponse(paged(withStock(Records<ItemModel>()), r.Filter).ToArray()));
            On<GetItemVariantStocksRequest>(r => new GetItemVariantStocksResponse(find<ItemModel>(r.ItemID) == null ? null : Records<ItemVariantModel>().Where(v => v.ItemID == r.ItemID)
                .Select(v => copy(v, c => c.Stock = stock(e => e.VariantID == v.ID && (r.WarehouseID == null || e.WarehouseID == r.WarehouseID))))
                .Where(v => !r.WithStock || v.Stock > 0).ToArray()));
            On<CheckItemRequest>(r =>
            {
                var other = Records<ItemModel>().FirstOrDefault(i => i.ID != r.ItemModel?.ID && (i.Code == r.ItemModel?.Code || i.Barcode != null && i.Barcode == r.ItemModel?.Barcode));
                return new CheckItemResponse(new ServerMsgModel { Message = string.IsNullOrEmpty(r.ItemModel?.Code) ? "The item has no code" : other != null ? $"Item {other.ID} has the same code or barcode" : null });
            });
            On<BulkUpdateItemsRequest>(r =>
            {
                var items = r.ItemBulkUpdateModel == null ? null : byIds<ItemModel>(r.IDs);
                foreach (var i in items ?? new List<ItemModel>())
                {
                    i.Brand = r.ItemBulkUpdateModel.Brand ?? i.Brand;
                    if (r.ItemBulkUpdateModel.Price.HasValue)
                        setPrice(i, r.ItemBulkUpdateModel.Price.Value);
                }
                return new BulkUpdateItemsResponse(items != null);
            });
            On<GetItemForExportDeviceRequest>(r => new GetItemForExportDeviceResponse(withStock(Records<ItemModel>()).Where(i => !string.IsNullOrEmpty(i.Barcode))
                .Select(i => new ItemForExportDeviceModel { ID = i.ID, Barcode = i.Barcode, Description = i.Description, Quantity = i.Stock, Price = i.Price }).ToArray()));
            On<GetBrandsRequest>(r => new GetBrandsResponse(Records<ItemModel>().Select(i => i.Brand)
                .Where(b => !string.IsNullOrEmpty(b) && b.IndexOf(r.BrandsContent ?? "", StringComparison.OrdinalIgnoreCase) >= 0).Distinct().OrderBy(b => b).ToArray()));

            // Item lists: of the items the filter selects, of those whose price changed between the dates, of a document's items.
            On<GenerateListFromFilterRequest>(r => new GenerateListFromFilterResponse(newList(r.Name, r.PriceGroupID, paged(Records<ItemModel>(), r.Filter).ToList())));
            On<GetItemListPriceChangedRequest>(r => new GetItemListPriceChangedResponse(newList(null, r.PriceGroupID, withStock(Records<ItemModel>())
                .Where(i => i.PriceChanged >= r.FromDate && i.PriceChanged <= r.ToDate && (!r.OnlyStocked || i.Stock > 0) && (r.Weighted == null || i.Plu.HasValue == r.Weighted)
                    && r.ExcludedDepartmentIDs?.Any(d => d == i.DepartmentID) != true).ToList())));
            On<CreateItemListFromDocRequest>(r => new CreateItemListFromDocResponse(newList(r.DocumentCode, null, byIds<ItemModel>(r.ItemIDs))));
            // A pre-order asks, for each item of the supplier (and department) below its minimum stock in the
            // warehouse, what it lacks; merging orders of one supplier keeps the first with all lines summed by item.
            On<GetPreOrderRequest>(r => new GetPreOrderResponse(find<SupplierModel>(r.SupplierID) == null ? null : new OrderModel
            {
                SupplierID = r.SupplierID,
                WarehouseID = r.WarehouseID,
                Lines = Records<ItemModel>().Where(i => i.SupplierID == r.SupplierID && (r.DepartmentID == null || i.DepartmentID == r.DepartmentID))
                    .Select(i => new DocumentLinesModel { ItemID = i.ID, Quantity = i.MinStock - stock(e => e.ItemID == i.ID && e.WarehouseID == r.WarehouseID) })
                    .Where(l => l.Quantity > 0).ToArray()
            }));
            On<MargeOrdersRequest>(r =>
            {
                var orders = byIds<OrderModel>(r.IDs);
                if (orders == null || orders.Count < 2 || orders.Any(o => o.SupplierID != orders[0].SupplierID))
                    return new MargeOrdersResponse((OrderModel)null);
                orders[0].Lines = orders.SelectMany(o => o.Lines ?? new DocumentLinesModel[0]).GroupBy(l => l.ItemID)
                    .Select(g => new DocumentLinesModel { ItemID = g.Key, Quantity = g.Sum(l => l.Quantity), Amount = g.Sum(l => l.Amount) }).ToArray();
                remove<OrderModel>(o => orders.Skip(1).Contains(o));
                return new MargeOrdersResponse(orders[0]);
            });
            // Payments: a confirm marks the stored payment; a rate is paid once, on the date given.
            On<ConfirmedPaymentRequest>(r => new ConfirmedPaymentResponse(update<PaymentsModel>(r.PaymentsModel?.ID, p => p.Confirmed = true)));
            On<PaymentRateRequest>(r =>
            {
                var paid = update<RatesModel>(r.RatesModel?.ID, p => p.PaidOn = r.DatePayment, p => p.PaidOn == null) != null;
                return new PaymentRateResponse(find<RatesModel>(r.RatesModel?.ID) == null ? null : new BooleanResponse(paid));
            });

            // Restaurant: tables made on the fly and groups of merged tables last until the hall's layout is
            // reset; a table has one open order, which the kitchen prints and payments and the closing act on.
            On<AddRestaurantTableOnTheFlyRequest>(r => new AddRestaurantTableOnTheFlyResponse(r.HallID.HasValue && find<RestaurantHallModel>(r.HallID) == null ? null
                : Save(new RestaurantTableModel { HallID = r.HallID, Name = r.Table, Seats = r.Seats, Temporary = r.OnlyForThisService })));
            On<MergeRestaurantTablesRequest>(r =>
            {
                var tables = r.RestaurantTableModel == null ? null : byIds<RestaurantTableModel>(r.TableIDs);
                if (tables == null || tables.Count < 2)
                    return new MergeRestaurantTablesResponse((RestaurantTableModel)null);
                var group = r.RestaurantTableModel;
                group.HallID = tables[0].HallID;
                group.Seats = tables.Sum(t => t.Seats);
                group.Temporary = true;
                tables.ForEach(t => t.GroupID = Save(group).ID);
                return new MergeRestaurantTablesResponse(group);
            });
            On<ResetRestaurantHallLayoutRequest>(r => new ResetRestaurantHallLayoutResponse(update<RestaurantHallModel>(r.HallID, h =>
            {
                remove<RestaurantTableModel>(t => t.HallID == h.ID && t.Temporary);
                Records<RestaurantTableModel>().Where(t => t.HallID == h.ID).ToList().ForEach(t => t.GroupID = null);
            }) != null));
            On<OpenRestaurantTableOrderRequest>(r => new OpenRestaurantTableOrderResponse(find<RestaurantTableModel>(r.TableID) == null ? (long?)null
                : (Records<RestaurantOrder>().FirstOrDefault(o => o.TableID == r.TableID && !o.Closed) ?? Save(new RestaurantOrder { TableID = r.TableID, Covers = r.Covers })).ID));
            On<CloseRestaurantOrderRequest>(r => new CloseRestaurantOrderResponse(update<RestaurantOrder>(r.OrderID, o => { o.Closed = true; o.Discount = r.AdditionalDiscount; }, o => !o.Closed) != null));
            On<SplitPaymentRequest>(r => new SplitPaymentResponse(r.RestaurantOrderPaymentModels?.Length > 0 && update<RestaurantOrder>(r.OrderID, o => { }, o => !o.Closed) != null
                ? r.RestaurantOrderPaymentModels.Select(p => { p.OrderID = r.OrderID; return Save(p); }).ToArray() : null));
            On<SendRestaurantOrderToKitchenRequest>(r => new SendRestaurantOrderToKitchenResponse(update<RestaurantOrder>(r.OrderID, o => o.Prints++, o => !o.Closed) != null));
            On<PrintRestaurantOrderRectificationRequest>(r => new PrintRestaurantOrderRectificationResponse(update<RestaurantOrder>(r.OrderID, o => o.Prints++, o => o.Prints > 0) != null));
            On<ReprintRestaurantOrderRequest>(r => new ReprintRestaurantOrderResponse(r.RowIDs?.Length > 0 && update<RestaurantOrder>(r.OrderID, o => o.Prints++, o => o.Prints > 0) != null));

            // Server slaves: each named server gets the entities assigned (the entity types have no values to tell apart).
            On<AssignServerSlavesRequest>(r =>
            {
                var servers = r.EntityIDs?.Length > 0 ? byIds<ServerSlaveModel>(r.ServerIDs) : null;
                servers?.ForEach(s => s.EntityIDs = (s.EntityIDs ?? new long[0]).Union(r.EntityIDs).ToArray());
                return new AssignServerSlavesResponse(servers != null);
            });
        }

        private T find<T>(long? id) where T : Models
        {
            return id == null ? null : Records<T>().FirstOrDefault(m => m.ID == id);
        }

        /// <summary>
        /// The records of all the IDs, or null when there are none or one is unknown.
        /// </summary>
        private List<T> byIds<T>(long[] ids) where T : Models
        {
            var found = Records<T>().Where(m => ids?.Contains(m.ID) == true).ToList();
            return ids?.Length > 0 && found.Count == ids.Distinct().Count() ? found : null;
        }

        /// <summary>
        /// Changes the stored record of the ID where it may be changed, and gives it back; null otherwise.
        /// </summary>
        private T update<T>(long? id, Action<T> change, Func<T, bool> may = null) where T : Models
        {
            var record = find<T>(id);
            if (record == null || may?.Invoke(record) == false)
                return null;
            change(record);
            return record;
        }

        private int remove<T>(Func<T, bool> match) where T : Models
        {
            lock (_records)
                return records(typeof(T)).RemoveAll(m => match((T)m));
        }

        /// <summary>
        /// A changed copy of a record, for answers that must not change the stored one.
        /// </summary>
        private static T copy<T>(T model, Action<T> change)
        {
            var copy = JsonSerializer.DeserializeFromString<T>(JsonSerializer.SerializeToString(model));
            change(copy);
            return copy;
        }

        private SummaryModel summary<T>(Func<T, double> amount, Func<T, bool> match = null) where T : Models
        {
            var rows = Records<T>().Where(match ?? (m => true)).ToList();
            return new SummaryModel { Count = rows.Count, Total = rows.Sum(amount) };
        }

        private SummaryModel summary(DocumentType type) => summary<DocumentsModel>(d => d.Total, d => d.Type == type);

        private static StatisticModel[] statistics(IEnumerable<DocumentsModel> documents, PagedFilter filter)
        {
            return paged(documents.GroupBy(d => d.Date.Date).OrderBy(g => g.Key)
                .Select(g => new StatisticModel { Date = g.Key, Count = g.Count(), Total = g.Sum(d => d.Total) }), filter).ToArray();
        }

        /// <summary>
        /// The till sales that match.
        /// </summary>
        private List<DocumentsModel> sales(Func<DocumentsModel, bool> match)
        {
            return Records<DocumentsModel>().Where(d => d.Type == DocumentType.CashTransaction && match(d)).ToList();
        }

        private static bool confirm(List<DocumentsModel> documents, bool confirmed)
        {
            documents.ForEach(d => d.Confirmed = confirmed);
            return documents.Count > 0;
        }

        private DocumentLinesModel[] lines(long documentId) => Records<DocumentLinesModel>().Where(l => l.DocumentID == documentId).ToArray();

        private IEnumerable<ImportDocumentModel> importedDocuments()
        {
            return Records<ImportModel>().GroupBy(m => m.DocumentNo).Select(g => new ImportDocumentModel { DocumentNo = g.Key, Rows = g.Count() });
        }

        private NumerationsModel take(Func<NumerationsModel, bool> match, bool increment)
        {
            lock (_records)
            {
                var numeration = Records<NumerationsModel>().Where(match).OrderByDescending(n => n.Default).FirstOrDefault();
                if (numeration != null && increment)
                    numeration.CurrentNumber++;
                return numeration;
            }
        }

        private long saveReference(SupplierReferenceModel reference)
        {
            return reference.ID = Save(new ItemReferenceModel { ID = reference.ID }).ID;
        }

        private ItemModel item(string code) => code == null ? null : Records<ItemModel>().FirstOrDefault(i => i.Code == code);

        private PriceImportModel groupPrice(ItemModel item, long priceGroupId) => Records<PriceImportModel>().FirstOrDefault(p => p.Code == item.Code && p.PriceGroupID == priceGroupId);

        private double price(ItemModel item, long priceGroupId) => groupPrice(item, priceGroupId)?.Price ?? item.Price;

        private static void setPrice(ItemModel item, double price)
        {
            item.Price = price;
            item.PriceChanged = DateTime.Now;
        }

        private double stock(Func<ItemLeadgerEntryModel, bool> match) => Records<ItemLeadgerEntryModel>().Where(match).Sum(e => e.Quantity);

        private IEnumerable<ItemModel> withStock(IEnumerable<ItemModel> items) => items.Select(i => copy(i, c => c.Stock = stock(e => e.ItemID == i.ID)));

        private ItemListModel newList(string name, long? priceGroupId, List<ItemModel> items)
        {
            return items?.Count > 0 ? Save(new ItemListModel { Name = name, PriceGroupID = priceGroupId, ItemIDs = items.Select(i => i.ID).ToArray() }) : null;
        }
    }
}
