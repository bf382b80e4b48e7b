/*
 * Drives the logged-in Service against the server fixture. Generic helpers add, count, page,
 * fetch, update and delete each record type. Response shapes are unwrapped by reflection, so one
 * routine serves methods that return models, wrappers, ints or bools. ServiceFixture connects and
 * logs in once, and xUnit shares it across every test in RecordTests, so stored records build up
 * over the class. The helpers therefore measure counts against a starting value, or assume that
 * only one test touches a record type. Failures in the family test are gathered and reported
 * together rather than stopping at the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Client.ObjectProviders;
using Client.Services;
using Common.Model;
using Common.Model.Filter;
using Common.Model.Filter.Inventory;
using Common.Model.Inventory;
using Common.Model.View;
using Common.Service.ServiceHelper;
using StandardHelper.Models.Filter;
using VisualApplicationFramework.Controls.Virtualization;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One server stand-in and one logged-in Service for the tests of a class.
    /// </summary>
    public class ServiceFixture : ServerFixture
    {
        public readonly Service Service;

        public ServiceFixture()
        {
            var client = Client();
            // Connect and Login both return tasks of bool, and .Result blocks until each has
            // finished. Login runs only after Connect has succeeded, because a failed assert ends
            // the constructor.
            Assert.True(client.Connect().Result);
            Assert.True(client.Login().Result);
            Service = new Service(client);
        }
    }

    public class RecordTests : IClassFixture<ServiceFixture>
    {
        readonly ServiceFixture _fixture;
        readonly Service s;
        /// <summary>
        /// Holds one message per failing record family, so the fact can report all of them at once.
        /// </summary>
        readonly List<string> _failures = new List<string>();

        public RecordTests(ServiceFixture fixture)
        {
            _fixture = fixture;
            s = fixture.Service;
        }

        /// <summary>
        /// GetUninitializedObject skips every constructor and field initializer, so all filter
        /// criteria stay at their defaults and only the paging is set. Pages count from zero in
        /// pages of size rows, so Filter(4, 1) selects the fifth row. The defaults (page 0, size 0)
        /// are used wherever the whole set is expected back.
        /// </summary>
        static F Filter<F>(int page = 0, int size = 0) where F : PagedFilter
        {
            var filter = (F)FormatterServices.GetUninitializedObject(typeof(F));
            filter.CurrentPage = page;
            filter.ItemsPerPage = size;
            return filter;
        }

        /// <summary>
        /// Returns the result as R when it already is one or is null. Otherwise it reads the first
        /// property whose type fits R and that ResponseModel itself does not declare, which unwraps
        /// responses that hold a model or an array. If no property fits, First throws.
        /// </summary>
        static R Payload<R>(object result) => result == null || result is R ? (R)result
            : (R)result.GetType().GetProperties().First(p => typeof(R).IsAssignableFrom(p.PropertyType) && p.DeclaringType != typeof(ResponseModel)).GetValue(result);
        /// <summary>
        /// Accepts either a plain int or any object with a Count property; any other type fails the
        /// cast.
        /// </summary>
        static int Count(object result) => result is int n ? n : (int)result.GetType().GetProperty("Count").GetValue(result);
        /// <summary>
        /// Accepts either a bool or a ResponseModel's Result flag; any other type throws on the
        /// cast.
        /// </summary>
        static bool Ok(object result) => result is bool b ? b : ((ResponseModel)result).Result;

        /// <summary>
        /// Add two, count, list the second page of one row, get by id, update, delete, count again.
        /// </summary>
        void Family<T, F>(Func<T, object> add, Func<F, object> count, Func<F, object> list, Func<long, object> get, Func<T[], object> delete)
            where T : Models, new() where F : PagedFilter
        {
            // Any exception, assertion failures included, is caught and recorded under the model
            // name, so one broken family does not hide the rest.
            try
            {
                // before is the size of the full list at the start, since earlier families and
                // tests on the shared fixture may already have stored rows.
                var before = Payload<T[]>(list(Filter<F>())).Length;
                var a = Payload<T>(add(new T()));
                var b = Payload<T>(add(new T()));
                // IDs are expected to be handed out consecutively, one per add.
                Assert.Equal(a.ID + 1, b.ID);
                if (count != null) Assert.Equal(before + 2, Count(count(Filter<F>())));
                // Worked example: with before = 3, a sits at row 3 and b at row 4, so Filter(4, 1)
                // must return exactly b.
                Assert.Equal(b.ID, Payload<T[]>(list(Filter<F>(before + 1, 1))).Single().ID);
                a.Selected = true;
                // Saving a again must update it: its ID comes back unchanged, and the list length
                // stays at before + 2.
                Assert.Equal(a.ID, Payload<T>(add(a)).ID);
                Assert.Equal(before + 2, Payload<T[]>(list(Filter<F>())).Length);
                if (get != null)
                {
                    Assert.True(Payload<T>(get(a.ID)).Selected);
                    // A lookup of ID -1 must yield null rather than a model or an exception.
                    Assert.Null(Payload<T>(get(-1)));
                }
                Assert.True(Ok(delete(new[] { a })));
                // A second delete of the same record must report failure, since the record is
                // already gone.
                Assert.False(Ok(delete(new[] { a })));
                // Of the two added, only b is left, so the list is one longer than at the start.
                Assert.Equal(before + 1, Payload<T[]>(list(Filter<F>())).Length);
            }
            catch (Exception ex)
            {
                _failures.Add($"{typeof(T).Name}: {ex.Message}");
            }
        }

        long[] Ids<T>(T[] models) where T : Models => models.Select(m => m.ID).ToArray();

        [Fact]
        public void RecordFamiliesAddCountListGetUpdateDelete()
        {
            // A method group converts to these Func types only when its return type is a reference
            // type and its parameters match. The lambdas therefore box int counts, pass a single
            // model (m[0]) or the IDs (Ids(m)) where a delete takes those, and supply extra
            // arguments such as false or a filter. A null count or get skips that step in Family.
            Family<AccountingAccountsModel, AccountingAccountFilter>(s.AddOrUpdate, f => s.GetAccountingAccountsCount(f), s.GetAccountingAccounts, null, m => s.DeleteModel(m[0]));
            Family<BalanceModel, BalancesFilter>(s.AddOrUpdateBalance, f => s.GetBalancesCount(f), s.GetBalances, null, m => s.DeleteBalances(m));
            Family<CapTableModel, CapTableFilter>(s.AddOrUpdateCap, f => s.GetCapsCount(f), s.GetCaps, null, m => s.DeleteCap(m));
            Family<CashBarrierModel, CashBarrierFilter>(s.AddOrUpdateCashBarrier, s.GetCashBarriersCount, s.GetCashBarriers, null, s.DeleteCashBarriers);
            Family<CashCategoryModel, CashCategoryFilter>(s.AddOrUpdateCashCategory, s.GetCashCategoriesCount, s.GetCashCategories, null, m => s.DeleteCashCategories(m));
            Family<CustomerModel, CustomersFilter>(s.AddOrUpdateCustomer, s.GetCustomersCount, s.GetCustomers, null, m => s.DeleteCustomers(m));
            Family<DepartmentModel, DepartmentFilter>(s.AddOrUpdateDepartment, f => s.GetDepartmentsCount(f), s.GetDepartments, null, m => s.DeleteDepartments(m));
            Family<WarehouseModel, WarehouseFilter>(s.AddOrUpdateWarehouse, f => s.GetWarehousesCount(f), s.GetWarehouses, null, m => s.DeleteWarehouse(m));
            Family<SupplierModel, SuppliersFilter>(s.AddOrUpdateSupplier, f => s.GetSuppliersCount(f), s.GetSuppliers, null, m => s.DeleteSuppliers(m));
            Family<EventModel, EventsFilter>(s.AddOrUpdateEvent, null, s.GetEvents, null, m => s.DeleteEvents(Ids(m)));
            Family<NationModel, NationsFilter>(s.AddOrUpdateNation, f => s.GetNationsCount(f), s.GetNations, null, m => s.DeleteNation(m));
            Family<TicketsTypeModel, TicketsTypeFilter>(s.AddOrUpdateTicketsType, f => s.GetTicketsTypesCount(f), s.GetTicketsTypes, null, m => s.DeleteTicketsTypes(m));
            Family<VatModel, VatFilter>(s.AddOrUpdateVat, f => s.GetVatsCount(f), s.GetVats, null, m => s.DeleteVats(m));
            Family<UserModel, UsersFilter>(s.AddOrUpdate, f => s.GetUsersCount(f), s.GetUsers, null, m => s.DeleteUsers(m));
            Family<GroupsModel, GroupsFilter>(s.AddOrUpdateGroup, f => s.GetGroupsCount(f), s.GetGroups, id => s.GetGroup(id, false), m => s.DeleteGroups(Ids(m)));
            Family<GiftCardsModel, GiftCardsFilter>(s.AddOrUpdateGiftCard, s.GetGiftCardsCount, s.GetGiftCards, s.GetGiftCard, s.DeleteGiftCards);
            Family<ItemModel, ItemsFilter>(s.AddOrUpdateItem, s.GetItemsCount, s.GetItems, id => s.GetItem(id, Filter<ItemsFilter>()), m => s.DeleteItems(Ids(m)));
            Family<ItemsCategoryModel, ItemsCategoriesFilter>(m => s.AddOrUpdateItemCategory(m, false), f => s.GetItemCategoriesCount(f), s.GetItemCategories, null, m => s.DeleteIteCategory(m[0]));
            Family<ItemVariantModel, ItemVariantFilter>(s.AddOrUpdateItemVariant, f => s.GetItemVariantCount(f), s.GetItemVariants, s.GetItemVariant, s.DeleteItemVariants);
            Family<ItemListModel, ItemListFilter>(s.AddOrUpdateItemList, f => s.GetItemListsCount(f), s.GetItemLists, s.GetItemList, s.DeleteItemLists);
            Family<NumerationsModel, NumerationsFilter>(s.AddOrUpdateItemPrefix, s.GetItemPrefixCount, s.GetItemPrefix, null, s.DeleteItemPrefix);
            Family<OrderModel, OrdersFilter>(s.AddOrUpdateOrders, f => s.GetOrdersCount(f), s.GetOrders, s.GetOrder, s.DeleteOrders);
            Family<DocumentsModel, DocumentsFilter>(s.AddOrUpdateDocument, f => s.GetDocumentsCount(f), s.GetDocuments, id => s.GetDocument(id, false), m => s.DeleteDocuments(Ids(m)));
            Family<PaymentMethodsModel, PaymentMethodsFilter>(s.AddOrUpdatePaymentMethod, f => s.GetPaymentMethodsCount(f), s.GetPaymentMethods, s.GetPaymentMethod, m => s.DeletePaymentMethods(m));
            Family<PaymentsModel, PaymentsFilter>(s.AddOrUpdatePayment, f => s.GetPaymentsCount(f), s.GetPayments, s.GetPayment, m => s.DeletePayments(m));
            Family<PaymentTypesModel, PaymentTypeFilter>(s.AddOrUpdatePaymentType, f => s.GetPaymentTypesCount(f), s.GetPaymentTypes, s.GetPaymentType, m => s.DeletePaymentType(m));
            Family<PriceGroupsModel, PriceGroupsFilter>(s.AddOrUpdatePriceGroup, f => s.GetPriceGroupsCount(f), s.GetPriceGroups, null, m => s.DeletePriceGroups(m));
            Family<ScheduledExecutionModel, ScheduledExecutionFilter>(s.AddOrUpdateScheduledExecution, f => s.GetScheduledExecutionsCount(f), s.GetScheduledExecutions, s.GetScheduledExecution, s.DeleteScheduledExecutions);
            Family<SellPromoModel, SellPromoFilter>(s.AddOrUpdateSellPromo, f => s.GetSellPromosCount(f), s.GetSellPromos, null, m => s.DeleteSellPromos(m));
            Family<ServerSlaveModel, ServerSlaveFilter>(s.AddOrUpdateServerSlave, f => s.GetServerSlavesCount(f), s.GetServerSlaves, s.GetServerSlave, m => s.DeleteServerSlaves(m));
            Family<RestaurantIngredientModel, RestaurantIngredientsFilter>(s.AddOrUpdateRestaurantIngredient, f => s.GetRestaurantIngredientsCount(f), s.GetRestaurantIngredients, s.GetRestaurantIngredient, m => s.DeleteRestaurantIngredients(m));
            Family<RestaurantHallModel, RestaurantHallsFilter>(s.AddOrUpdateRestaurantHall, f => s.GetRestaurantHallsCount(f), s.GetRestaurantHalls, s.GetRestaurantHall, m => s.DeleteRestaurantHalls(m));
            Family<RestaurantHallDecorationModel, RestaurantHallDecorationsFilter>(s.AddOrUpdateRestaurantHallDecoration, null, s.GetRestaurantHallDecorations, null, m => s.DeleteRestaurantHallDecorations(m));
            Family<RestaurantTableModel, RestaurantTablesFilter>(s.AddOrUpdateRestaurantTable, f => s.GetRestaurantTablesCount(f), s.GetRestaurantTables, s.GetRestaurantTable, m => s.DeleteRestaurantTables(m));
            Family<RestaurantPrinterModel, RestaurantPrintersFilter>(s.AddOrUpdateRestaurantPrinter, f => s.GetRestaurantPrintersCount(f), s.GetRestaurantPrinters, s.GetRestaurantPrinter, m => s.DeleteRestaurantPrinters(m));
            Family<RestaurantWaiterDeviceModel, RestaurantWaiterDevicesFilter>(s.AddOrUpdateRestaurantWaiterDevice, f => s.GetRestaurantWaiterDevicesCount(f), s.GetRestaurantWaiterDevices, s.GetRestaurantWaiterDevice, m => s.DeleteRestaurantWaiterDevices(m));
            Family<RestaurantKitchenDeviceModel, RestaurantKitchenDevicesFilter>(s.AddOrUpdateRestaurantKitchenDevice, f => s.GetRestaurantKitchenDevicesCount(f), s.GetRestaurantKitchenDevices, s.GetRestaurantKitchenDevice, m => s.DeleteRestaurantKitchenDevices(m));
            Family<RestaurantTableDeviceModel, RestaurantTableDevicesFilter>(s.AddOrUpdateRestaurantTableDevice, f => s.GetRestaurantTableDevicesCount(f), s.GetRestaurantTableDevices, s.GetRestaurantTableDevice, m => s.DeleteRestaurantTableDevices(m));
            Family<RestaurantTotemDeviceModel, RestaurantTotemDevicesFilter>(s.AddOrUpdateRestaurantTotemDevice, f => s.GetRestaurantTotemDevicesCount(f), s.GetRestaurantTotemDevices, s.GetRestaurantTotemDevice, m => s.DeleteRestaurantTotemDevices(m));
            // Fails once, listing every failed family on its own line.
            Assert.True(_failures.Count == 0, string.Join("\n", _failures));
        }

        [Fact]
        public void RecordFamiliesOfTheirOwnShape()
        {
            // Supplier references are checked in their own shape: two are added, they are counted,
            // the first is found on page 0, and it is fetched by ID. The count of 2 expects no
            // other test in the class to add references.
            var reference = Payload<SupplierReferenceModel>(s.AddSuppReference(new SupplierReferenceModel()));
            Payload<SupplierReferenceModel>(s.AddSuppReference(new SupplierReferenceModel()));
            Assert.Equal(2, s.GetItemsReferencesCount(Filter<ItemsReferenceFilter>()).Count);
            Assert.Equal(reference.ID, s.GetItemsReferences(Filter<ItemsReferenceFilter>(0, 1)).ItemReferenceModels.Single().ID);
            Assert.Equal(reference.ID, s.GetItemRef(reference.ID).ID);

            // Here AddOrUpdateBalance returns the model itself. The PLU list is stored under the
            // scale's ID and the number 3, so reading back under 4 finds nothing.
            var scale = s.AddOrUpdateBalance(new BalanceModel { Mask = "GGUUUUPPPPPPC" });
            Assert.True(s.AddOrUpdatePluList(scale.ID, 3, new[] { new PluModel { ID = 11 }, new PluModel { ID = 12 } }));
            // The two PLUs must come back in the order they were sent.
            Assert.Equal(new long[] { 11, 12 }, Ids(s.GetPlu(scale.ID, 3)));
            Assert.Empty(s.GetPlu(scale.ID, 4));

            var config = s.AddOrUpdateServerConfig(new ServerConfigModel { ElectronicPriceAddress = "127.0.0.1" });
            config.ElectronicPriceEnabled = true;
            // The returned config now carries its ID, so saving it again must update it rather
            // than add a second one, as the read-back flag shows.
            s.AddOrUpdateServerConfig(config);
            Assert.True(s.GetServerConfig(Filter<ServerConfigFilter>()).ElectronicPriceEnabled);

            // The first lot is already stored and has an ID, while the second is new.
            // UpdateLotAndExp must update one and insert the other, giving a count of 2, and the
            // new lot takes the next ID and sits at row 1.
            var lots = new[] { _fixture.Server.Save(new ItemLotsAndExpirationModel()), new ItemLotsAndExpirationModel() };
            Assert.True(s.UpdateLotAndExp(lots));
            Assert.Equal(2, s.GetItemLotsAndExpirationsCount(Filter<ItemLotsAndExpirationsFilter>()));
            Assert.Equal(lots[0].ID + 1, Payload<ItemLotsAndExpirationModel[]>(s.GetItemLotsAndExpirations(Filter<ItemLotsAndExpirationsFilter>(1, 1))).Single().ID);
        }

        /// <summary>
        /// Item views and lookups answer from the items, accounts and price groups stored through Service.
        /// </summary>
        [Fact]
        public void ItemViewsAndLookupsFollowTheStoredRecords()
        {
            s.AddOrUpdate(new AccountingAccountsModel());
            // The main accounting accounts must be exactly every stored account in stored order,
            // including those added by other tests in the class.
            Assert.Equal(Ids(_fixture.Server.Records<AccountingAccountsModel>().ToArray()), Ids(s.GetMainAccountingAccount()));
            s.AddOrUpdatePriceGroup(new PriceGroupsModel());
            // The default price group is expected to be the first price group stored on the
            // server.
            Assert.Equal(_fixture.Server.Records<PriceGroupsModel>()[0].ID, s.GetDefaultPriceGroup());

            // Both view counts are read first, since the shared fixture may already hold items.
            var before = s.GetViewItemsCount(Filter<ViewItemFilter>());
            var supplied = s.GetViewItemReferencesCount(Filter<ViewItemReferenceFilter>());
            // Only a has a supplier, so only a joins the reference view.
            var a = s.AddOrUpdateItem(new ItemModel { Code = "A1", Barcode = "8001", Description = "Pane", SupplierID = 7 }).ItemModel;
            var b = s.AddOrUpdateItem(new ItemModel { Code = "B2", Barcode = "8002", Description = "Latte" }).ItemModel;
            Assert.Equal(before + 2, s.GetViewItemsCount(Filter<ViewItemFilter>()));
            Assert.Equal(b.ID, s.GetViewItems(Filter<ViewItemFilter>(before + 1, 1)).Single().ID);
            Assert.Equal(b.ID, s.GetItem(Filter<ItemsFilter>(before + 1, 1)).ItemModel.ID);
            // A page one row past the end yields a wrapper whose ItemModel is null, not a null
            // result.
            Assert.Null(s.GetItem(Filter<ItemsFilter>(before + 2, 1)).ItemModel);
            Assert.Equal(a.ID, s.GetViewItem(a.ID).ID);
            // b is found by its code even though the barcode 9999 matches nothing. With an empty
            // code and that same barcode, nothing matches.
            Assert.Equal(b.ID, s.GetViewItem(null, "B2", "9999").ID);
            Assert.Null(s.GetViewItem(null, "", "9999"));

            Assert.Equal(supplied + 1, s.GetViewItemReferencesCount(Filter<ViewItemReferenceFilter>()));
            // a is the only item added here with a supplier, so it sits at row supplied, the old
            // end of the view.
            Assert.Equal(a.ID, s.GetViewItemReferences(Filter<ViewItemReferenceFilter>(supplied, 1)).Single().ID);
            // a is found under supplier 7 by its barcode, although R-1 was never stored. It is
            // found again by its description alone.
            Assert.Equal(a.ID, s.GetViewItemReference(7, null, "R-1", null, "8001", null).ID);
            Assert.Equal(a.ID, s.GetViewItemReference(7, null, null, null, null, "Pane").ID);
            // b matches the code, barcode and description but has no supplier, so the lookup under
            // supplier 7 returns null.
            Assert.Null(s.GetViewItemReference(7, null, null, "B2", "8002", "Latte"));
        }

        /// <summary>
        /// The queries that only read: count and a page over records the server holds, and a get by id where there is one.
        /// </summary>
        void Query<T, F>(Func<F, int> count, Func<F, object> list, Func<long, object> get = null) where T : Models, new() where F : PagedFilter
        {
            // Records are saved straight on the server, since these types are only read through
            // Service. The count of 2 and the page positions assume no other records of T exist in
            // the fixture.
            var a = _fixture.Server.Save(new T());
            var b = _fixture.Server.Save(new T());
            if (count != null) Assert.Equal(2, count(Filter<F>()));
            Assert.Equal(b.ID, Payload<T[]>(list(Filter<F>(1, 1))).Single().ID);
            // Page 2 of size 1 lies past the two rows and must be empty rather than null.
            Assert.Empty(Payload<T[]>(list(Filter<F>(2, 1))));
            if (get != null) Assert.Equal(a.ID, Payload<T>(get(a.ID)).ID);
        }

        [Fact]
        public void ReadOnlyQueries()
        {
            Query<ViewMeatControlModel, ViewMeatControlFilter>(s.GetViewMeatControlsCount, s.GetViewMeatControls);
            Query<AccountingLeadgerEntryModel, AccountingLeadgerEntryFilter>(s.GetAccountingLeadgerEntryCount, s.GetAccountingLeadgerEntries);
            Query<ItemLeadgerEntryModel, ItemLeadgerEntryFilter>(s.GetItemLeadgerEntryCount, s.GetItemLeadgerEntry);
            Query<ItemValueLeadgerEntryModel, ItemValueLeadgerEntryFilter>(s.GetItemValueLeadgerEntryCount, s.GetItemValueLeadgerEntry);
            Query<PaymentsLeadgerEntryModel, PaymentsLeadgerEntryFilter>(s.GetPaymentLeadgerEntryCount, s.GetPaymentLeadgerEntry);
            Query<PointFidelityLeadgerEntryModel, PointFidelityLeadgerEntryFilter>(s.GetPointFidelityLeadgerEntryCount, s.GetPointFidelityLeadgerEntry);
            // Restaurant order payments have no count query, and only rates have a get by ID.
            Query<RestaurantOrderPaymentModel, RestaurantOrderPaymentsFilter>(null, s.GetRestaurantOrderPayments);
            Query<DocumentLinesModel, DocumentLinesFilter>(s.GetDocumentLinesCount, s.GetDocumentLines);
            Query<RatesModel, RatesFilter>(s.GetRatesCount, s.GetRates, s.GetRate);
        }
    }
}
