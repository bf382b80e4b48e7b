/*
 * Client-side wrappers that turn each business operation (accounting accounts, ledger entries,
 * statistics, balances and their PLU lists, caps, cash barriers, warehouses, cash categories,
 * price groups, customers, departments and document numbering) into one typed request posted
 * through the encrypted client held by the shared service field. Every method follows the same
 * path: build a request from its arguments, post it, then return either the whole response or one
 * member of it. Any exception, whether from the transport, the server or a null field, is caught,
 * logged and turned into a neutral fallback value, so no method throws to its caller. Callers must
 * therefore treat null, zero and false as "failed or nothing", because the two cases look the
 * same.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Timers;
using System.Windows;
using System.Windows.Forms;
using Common;
using Common.Enum;
using Common.Helper;
using Common.Interface;
using Common.Model;
using Common.Model.Filter;
using Common.Model.Filter.Inventory;
using Common.Model.Inventory;
using Common.Service.ServiceModel;
using Common.Service.ServiceModel.AccountingAccounts;
using Common.Service.ServiceModel.AccountingAccounts.Request;
using Common.Service.ServiceModel.AccountingAccounts.Response;
using Common.Service.ServiceModel.AccountingLeadgerEntry;
using Common.Service.ServiceModel.AdvancedStatistic;
using Common.Service.ServiceModel.Balances;
using Common.Service.ServiceModel.Balances.Response;
using Common.Service.ServiceModel.Cap;
using Common.Service.ServiceModel.CashBarrier;
using Common.Service.ServiceModel.CashBarrier.Request;
using Common.Service.ServiceModel.CashBarrier.Response;
using Common.Service.ServiceModel.CashCategories;
using Common.Service.ServiceModel.CashCategories.Response;
using Common.Service.ServiceModel.Customers;
using Common.Service.ServiceModel.Departments;
using Common.Service.ServiceModel.Departments.Response;
using Common.Service.ServiceModel.Documents.Response;
using Common.Service.ServiceModel.Warehouse;
using Common.Service.ServiceModel.Warehouse.Response;
using Common.Service.ServiceModel.Numerations.Response;
using StandardHelper.Models.Filter;
using NumerationsModel = Common.Model.NumerationsModel;
using Common.Service.ServiceModel.Numerations;
using Common.Service.ServiceModel.Numerations.Request;
using Common.Service.ServiceModel.Documents;
using Common.Service.ServiceModel.PriceGroups.Request;
using Common.Service.ServiceModel.PriceGroups.Response;
using ServiceStack;
using StandardHelper;
using Common.Service.ServiceModel.Documents.Request;

namespace Client.Services
{
    public partial class Service
    {
        /// <summary>
        /// Shared by every method below, which reaches the server only through its EncryptedClient;
        /// it must be set before any call. If it is still null, each call throws a
        /// NullReferenceException inside its try block, which is logged and turned into that
        /// method's fallback value rather than reaching the caller.
        /// </summary>
        CR_ClientManagerService.ClientManagerService _service;


        #region AccountingAccounts
        /// <summary>
        /// Returns the account models matching the filter, or null on any failure. An empty array
        /// and null mean different things here: empty is a successful query with no matches, while
        /// null means the request or server call threw.
        /// </summary>
        public AccountingAccountsModel[] GetAccountingAccounts(AccountingAccountFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetAccountingAccountsRequest(filter));
                return response.AccountingAccountsModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Count companion to GetAccountingAccounts, taking the same filter type so a paged list
        /// and its total can agree. Failure returns 0, so a caller cannot tell a failed call from a
        /// filter with no matches.
        /// </summary>
        public int GetAccountingAccountsCount(AccountingAccountFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetAccountingAccountsCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Sends one account to be inserted or updated and returns the model the server sends back,
        /// which a caller should keep in place of its own copy; null means the call failed.
        /// </summary>
        public AccountingAccountsModel AddOrUpdate(AccountingAccountsModel accountingAccount)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new AddOrUpdateAccountingAccountsRequest(accountingAccount));
                return response.AccountingAccountsModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        #endregion AccountingAccounts;
        /// <summary>
        /// Deletes one account and returns the server's result flag; false covers both a refused
        /// delete and a thrown exception. It sits outside the region above and builds its request
        /// with an object initializer instead of a constructor, unlike its neighbours.
        /// </summary>
        public bool DeleteModel(AccountingAccountsModel accountingAccount)
        {
            try
            {
                // The request type has no constructor taking the model, so the single account is
                // set through its property.
                var response = _service.EncryptedClient.Post(new DeleteAccountingAccountsRequest()
                {
                    AccountingAccountsModel = accountingAccount,
                });
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
        #region AccountingLeadgerEntry
        /// <summary>
        /// Get LeadgerEntry from the filter.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public GetAccountingLeadgerEntryResponse GetAccountingLeadgerEntries(AccountingLeadgerEntryFilter filter)
        {
            try
            {
                // The whole response is returned, not one member of it, so the caller reads the
                // entries from it; on failure the caller gets null and must check before using it.
                var response = _service.EncryptedClient.Post(new GetAccountingLeadgerEntryRequest(filter));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Get LeadgerEntry Count from the filter.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int GetAccountingLeadgerEntryCount(AccountingLeadgerEntryFilter filter)
        {
            try
            {
                // Same filter type as the entry list; 0 on failure, indistinguishable from no
                // matching entries.
                var response = _service.EncryptedClient.Post(new GetAccountingLeadgerEntryCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Get a summary of the total number of debits and the total number of credits by the filter.
        /// </summary>
        /// <param name="accountingLeadgerEntryFilter"></param>
        /// <returns></returns>
        public GetSummaryAccountingLegerEntryResponse GetSummaryAccountingLegerEntry(AccountingLeadgerEntryFilter accountingLeadgerEntryFilter)
        {
            try
            {
                // Returns the full summary response built from the filter; null signals a failed
                // call, so callers must check before reading the totals.
                var response = _service.EncryptedClient.Post(new GetSummaryAccountingLegerEntryRequest(accountingLeadgerEntryFilter));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        #endregion AccountingLeadgerEntry
        #region AdvanceStatistic
        public GetAdvancedStatisticResponse GetAdvanceStatistic(AdvancedStatisticsFilter filter)
        {
            try
            {
                // Whole response passed through; null on any exception.
                var response = _service.EncryptedClient.Post(new GetAdvancedStatisticRequest(filter));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        #endregion


        #region Balances
        public int GetBalancesCount(BalancesFilter filter)
        {
            try
            {
                // Count of balances for the filter; a failed call yields 0.
                var response = _service.EncryptedClient.Post(new GetBalancesCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }

        public BalanceModel[] GetBalances(BalancesFilter filter)
        {
            try
            {
                // Returns only the models array from the response; null on failure.
                var response = _service.EncryptedClient.Post(new GetBalancesRequest(filter));
                return response.BalanceModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public BalanceModel AddOrUpdateBalance(BalanceModel balanceModel)
        {
            try
            {
                // Returns the saved balance as echoed by the server, or null if the call threw.
                var response = _service.EncryptedClient.Post(new AddOrUpdateBalanceRequest(balanceModel));
                return response.BalanceModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public bool DeleteBalances(BalanceModel[] balanceModels)
        {
            try
            {
                // Deletes all the given balances in one request; the single flag says nothing
                // about which items failed, and false also covers a thrown exception.
                var response = _service.EncryptedClient.Post(new DeleteBalancesRequest(balanceModels));
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        public PluModel[] GetPlu(long balanceId, long priceGroupId)
        {
            try
            {
                // Reads the PLU list tied to one balance and one price group; both ids are passed
                // straight through, so the pair selects the list. Returns null on failure.
                var response = _service.EncryptedClient.Post(new GetPluListRequest(balanceId, priceGroupId));
                return response.PluList;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public bool AddOrUpdatePluList(long balanceId, long priceGroupId, PluModel[] pluModels)
        {
            try
            {
                // Writes the PLU list for the same balance and price group pair used by GetPlu;
                // the flag is false both when the server refuses and when the call throws.
                var response = _service.EncryptedClient.Post(new AddOrUpdatePluListRequest(balanceId, priceGroupId, pluModels));
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
        #endregion Balances

        #region Cap
        /// <summary>
        /// Get all Cap Table models
        /// </summary>
        /// <returns></returns>
        public CapTableModel[] GetCaps(CapTableFilter filter)
        {
            try
            {
                // Filtered despite the summary above; returns the cap models or null on failure.
                var response = _service.EncryptedClient.Post(new GetCapsRequest(filter));
                return response.CapModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Get Cap Table count
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int GetCapsCount(CapTableFilter filter)
        {
            try
            {
                // Failure returns 0, the same as an empty result.
                var response = _service.EncryptedClient.Post(new GetCapsCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Add or Update the capTable
        /// </summary>
        /// <param name="capTableModel"></param>
        /// <returns></returns>
        public CapTableModel AddOrUpdateCap(CapTableModel capTableModel)
        {
            try
            {
                // Returns the server's copy of the saved cap, or null if the call threw.
                var response = _service.EncryptedClient.Post(new AddOrUpdateCapRequest(capTableModel));
                return response.CapModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Delete the capModels
        /// </summary>
        /// <param name="capTableModels"></param>
        /// <returns></returns>
        public bool DeleteCap(CapTableModel[] capTableModels)
        {
            try
            {
                // All given caps go in one request; false means refused or failed.
                var response = _service.EncryptedClient.Post(new DeleteCapsRequest(capTableModels));
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
        #endregion Cap

        #region CashBarrier
        public SendVariationsResponse SendVariations(bool sendRemote, int start, int step, bool sync,
                                          DateTime updateDatetime, long? listID)
        {
            try
            {
                // Arguments are forwarded in order, and a constant false is appended as the
                // request's last argument, so callers of this method cannot set it. The start and
                // step values are passed through unchanged; any batching they describe is done by
                // the server. Returns the full response, or null on failure.
                var response = _service.EncryptedClient.Post(new SendVariationsRequest(sendRemote, start, step, sync, updateDatetime, listID, false));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public DeleteSendVariationsArchiveResponse DeleteSendVariationsArchive(DateTime updateDatetime)
        {
            try
            {
                // Passes the date to the server and returns its response, or null if the call
                // threw.
                var response = _service.EncryptedClient.Post(new DeleteSendVariationsArchiveRequest(updateDatetime));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public DailyClosingResponse DailyClosing()
        {
            try
            {
                // Takes no arguments; the request is empty and the server decides what to close.
                // Null means the call failed, so callers must not assume the closing happened.
                var response = _service.EncryptedClient.Post(new DailyClosingRequest());
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public ReImportDailySellResponse ReImportDailySell(DateTime date)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new ReImportDailySellRequest(date));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Unlike the other methods, failure here does not return null: it builds a
                // response from the caught exception and 0, so callers always get an object back
                // and must inspect it rather than null-check it.
                return new ReImportDailySellResponse(ex, 0);
            }
        }

        public GetCashBarrierResponse GetCashBarriers(CashBarrierFilter filter)
        {
            try
            {
                // Whole response returned; null on failure.
                var response = _service.EncryptedClient.Post(new GetCashBarrierRequest(filter));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public GetCashBarrierCountResponse GetCashBarriersCount(CashBarrierFilter filter)
        {
            try
            {
                // Returns the count response object rather than an int, so on failure the caller
                // receives null instead of 0 and must check before reading it.
                var response = _service.EncryptedClient.Post(new GetCashBarrierCountRequest(filter));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public AddOrUpdateCashBarrierResponse AddOrUpdateCashBarrier(CashBarrierModel cashBarrierModel)
        {
            try
            {
                // Returns the full response of the save, or null if the call threw.
                var response = _service.EncryptedClient.Post(new AddOrUpdateCashBarrierRequest(cashBarrierModel));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public DeleteCashBarriersResponse DeleteCashBarriers(CashBarrierModel[] cashBarrierModels)
        {
            try
            {
                // Deletes all the given barriers in one request; null means the call failed.
                var response = _service.EncryptedClient.Post(new DeleteCashBarriersRequest(cashBarrierModels));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        #endregion CashBarrier

        #region Warehouse

        
        public WarehouseModel[] GetWarehouses()
        {
            try
            {
                // Takes no filter from the caller: it always builds a fresh filter with both flags
                // false, so every call asks for the same set. Returns only the warehouse array, or
                // null on failure.
                var response = _service.EncryptedClient.Post(new GetWarehousesRequest(new WarehouseFilter(false, false)));
                return response.Warehouses;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        
        #endregion Warehouse

        #region CashCategories
        public CashCategoryModel[] GetCashCategories(CashCategoryFilter filter)
        {
            try
            {
                // Returns the category array for the filter, or null if the call threw.
                var response = _service.EncryptedClient.Post(new GetCashCategoriesRequest(filter));
                return response.CashCategoryModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public GetCashCategoriesCountResponse GetCashCategoriesCount(CashCategoryFilter filter)
        {
            try
            {
                // Like the cash barrier count, this returns the response object, so failure yields
                // null rather than 0.
                var response = _service.EncryptedClient.Post(new GetCashCategoriesCountRequest(filter));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public CashCategoryModel AddOrUpdateCashCategory(CashCategoryModel model)
        {
            try
            {
                // Returns the category as saved by the server; null on failure.
                var response = _service.EncryptedClient.Post(new AddOrUpdateCashCategoryRequest(model));
                return response.CashCategoryModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public bool DeleteCashCategories(CashCategoryModel[] models)
        {
            try
            {
                // One flag for the whole batch; false for refusal or exception.
                var response = _service.EncryptedClient.Post(new DeleteCashCategoriesRequest(models));
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
        #endregion CashCategories
        #region Customers
        /// <summary>
        /// Get all the groups of prices.
        /// </summary>
        /// <returns></returns>
        public PriceGroupsModel[] GetPriceGroups()
        {
            try
            {
                // Ignores caller input and sends a fixed filter built here, so it cannot be
                // narrowed per call. Only the models array is returned; null means the call
                // failed.
                var response = _service.EncryptedClient.Post(new GetPriceGroupsRequest(new PriceGroupsFilter("", null, false, false)));
                return response.PriceGroupsModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public CustomerModel[] GetCustomers(CustomersFilter filter)
        {
            try
            {
                // Returns the customer array for the filter, or null on failure.
                var response = _service.EncryptedClient.Post(new GetCustomersRequest(filter));
                return response.CustomerModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public GetCustomerCountResponse GetCustomersCount(CustomersFilter filter)
        {
            try
            {
                // Returns the count response object; null on failure, so callers must check before
                // reading the count.
                var response = _service.EncryptedClient.Post(new GetCustomerCountRequest(filter));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public CustomerModel AddOrUpdateCustomer(CustomerModel customerModel)
        {
            try
            {
                // Returns the saved customer echoed by the server, or null if the call threw.
                var response = _service.EncryptedClient.Post(new AddOrUpdateCustomerRequest(customerModel));
                return response.CustomerModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
        public bool DeleteCustomers(CustomerModel[] customerModels)
        {
            try
            {
                // One result for all given customers; false for refusal or failure.
                var response = _service.EncryptedClient.Post(new DeleteCustomersRequest(customerModels));
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
        #endregion Customers

        #region Departments
        /// <summary>
        /// Return all departments which checks filter.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DepartmentModel[] GetDepartments(DepartmentFilter filter)
        {
            try
            {
                // Returns the department array, or null when the call throws.
                var response = _service.EncryptedClient.Post(new GetDepartmentsRequest(filter));
                return response.DepartmentModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Return count of departments which checks filter.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int GetDepartmentsCount(DepartmentFilter filter)
        {
            try
            {
                // 0 on failure, the same value as an empty result.
                var response = _service.EncryptedClient.Post(new GetDepartmentsCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Add or Update department
        /// </summary>
        /// <param name="departmentModel"></param>
        /// <returns></returns>
        public DepartmentModel AddOrUpdateDepartment(DepartmentModel departmentModel)
        {
            try
            {
                // Returns the server's copy of the saved department; null on failure.
                var response = _service.EncryptedClient.Post(new AddOrUpdateDepartmentRequest(departmentModel));
                return response.DepartmentModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Delete the models.
        /// </summary>
        /// <param name="departmentModel"></param>
        /// <returns></returns>
        public bool DeleteDepartments(DepartmentModel[] departmentModel)
        {
            try
            {
                // Whole array deleted in one request; false covers refusal and exceptions alike.
                var response = _service.EncryptedClient.Post(new DeleteDepartmentsRequest(departmentModel));
                return response.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
        #endregion

        #region Documents
        /// <summary>
        /// Returns the value of the numerator.
        /// </summary>
        /// <param name="documentType"></param>
        /// <returns></returns>
        public string GetDocumentCode(DocumentType documentType)
        {
            try
            {
                // Left unassigned here; the switch either sets it or returns early, so it is
                // always assigned before it is used in the request.
                NumerationType numerationType;

                // Only four document types have a numeration; each maps to the numeration type of
                // the same name. For example, DocumentType.WarehouseMovement becomes
                // NumerationType.WarehouseMovement and a request is sent.
                switch (documentType)
                {
                    case DocumentType.InvoiceBuy:
                        numerationType = NumerationType.InvoiceBuy;
                        break;
                    case DocumentType.WarehouseMovement:
                        numerationType = NumerationType.WarehouseMovement;
                        break;
                    case DocumentType.InternalCashMovement:
                        numerationType = NumerationType.InternalCashMovement;
                        break;
                    case DocumentType.CashTransaction:
                        numerationType = NumerationType.CashTransaction;
                        break;
                    // Any other document type returns an empty string without contacting the
                    // server. This is distinct from the null returned on failure, so callers can
                    // tell an unsupported type from a failed call.
                    default:
                        return "";
                }
               
                // Posts a take request for the chosen numeration with a constant true second
                // argument that callers cannot change. The response's numeration model is then
                // formatted by its own GetNumerationCode.
                var response = _service.EncryptedClient.Post(new TakeNumerationRequest(numerationType, true));
                // If the response's model is null, the resulting exception is caught below and the
                // method returns null.
                return response.NumerationsModel.GetNumerationCode();
            }
            catch (Exception ex)
            {
                // Any exception, from the post or from formatting the code, is logged and ends in
                // null.
                Logger.Error(ex);
                return null;
            }
        }
        #endregion Documents
    }
}
