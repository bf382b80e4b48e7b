/*
 * Item catalogue operations for the client: reading items, prices, references, stock, costs and
 * categories; saving or bulk-updating items and prices; importing item data; and reading
 * supporting lists such as balances, suppliers and brands. Every method posts one request object
 * through _service.EncryptedClient and returns the response or one field of it, and none keeps
 * state of its own. Exceptions never escape: each is logged, then the method returns null, false
 * or 0, or, for several calls such as the add-or-update ones, a response object built from the
 * exception.
 */
using System;
using System.Windows;


using Common.Service.ServiceModel.Supplier;
using Common.Model.Filter;
using Common.Helper;
using Common.Model;
using Common.Service.ServiceModel.Numerations.Request;
using Common.Service.ServiceModel.Numerations.Response;
using Common.Service.ServiceModel.Numerations;
using Common.Service.ServiceModel.Items.Request;
using Common.Service.ServiceModel.Items;
using Common.Service.ServiceModel.Items.Response;
using Common.Service.ServiceModel.ItemsCategories.Response;
using Common.Service.ServiceModel.ItemsCategories;
using Common.Service.ServiceModel.Request.Items;
using StandardHelper.Helper;
using Common.Service.ServiceModel.SupplierReference;
using ServiceStack;
using Common.Model.Internal;
using Common.Enum;
using Common.Service.ServiceModel.ItemsLotsAndExpirations;
using Common.Service.ServiceModel.ItemValueLeadgerEntry;
using Common.Service.ServiceModel.ItemValueLeadgerEntry.Request;
using Common.Service.ServiceModel.ItemValueLeadgerEntry.Response;

namespace Client.Services
{
    partial class Service
    {
        /// <summary>
        /// An empty BalancesFilter is sent and only the BalanceModels array is returned; a null
        /// response would throw inside the try and also end as null.
        /// </summary>
        public BalanceModel[] GetBalances()
        {
            try
            {
                return _service.EncryptedClient.Post(new Common.Service.ServiceModel.Balances.GetBalancesRequest(new BalancesFilter())).BalanceModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Same pattern as GetBalances, but for suppliers with an empty SuppliersFilter.
        /// </summary>
        public SupplierModel[] GetSuppliers()
        {
            try
            {
                return _service.EncryptedClient.Post(new GetSuppliersRequest(new SuppliersFilter())).SupplierModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// brandsContent defaults to an empty string and is passed unchanged to GetBrandsRequest;
        /// only the Brands array is returned.
        /// </summary>
        public string[] GetBrands(string brandsContent = "")
        {
            try
            {
                return _service.EncryptedClient.Post(new GetBrandsRequest(brandsContent)).Brands;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Takes a code from the given numeration model; the second constructor argument is fixed
        /// to true for every call made here.
        /// </summary>
        public TakeNumerationResponse TakeNewItemCode(NumerationsModel itemPrefixModel)
        {
            try
            {

                return _service.EncryptedClient.Post(new TakeNumerationRequest(itemPrefixModel, true));

            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the whole GetItemsResponse; pair it with GetItemsCount for paged lists that
        /// share one ItemsFilter.
        /// </summary>
        public GetItemsResponse GetItems(ItemsFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemsRequest(filter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Two GetItem overloads share GetItemRequest: this one pins the lookup to itemId while
        /// still passing the filter.
        /// </summary>
        public GetItemResponse GetItem(long itemId, ItemsFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemRequest(itemId, filter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Passes null for the item id, leaving the filter as the only criterion sent.
        /// </summary>
        public GetItemResponse GetItem(ItemsFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemRequest(null, filter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// GetItemPrice has two overloads that choose a GetItemPriceRequest constructor: by item
        /// reference string here, by numeric item id below, both with a price group id.
        /// </summary>
        public GetItemPriceResponse GetItemPrice(string itemRef, long priceGroupId)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemPriceRequest(itemRef, priceGroupId));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public GetItemPriceResponse GetItemPrice(long itemID, long priceGroupId)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemPriceRequest(itemID, priceGroupId));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Sends the parsed PLU code model with a price group id and returns the server's answer,
        /// or null on failure.
        /// </summary>
        public GetItemPluResponse GetItemPlu(ParseCodePluModel parseCodePluModel, long priceGroup)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemPluRequest(parseCodePluModel, priceGroup));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches item info by id alone, with no filter, unlike GetItem.
        /// </summary>
        public GetItemInfoResponse GetItemInfo(long itemId)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemInfoRequest(itemId));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Unlike the int-returning counts elsewhere, this returns the response object, so a
        /// failure shows up as null rather than 0.
        /// </summary>
        public GetItemsCountResponse GetItemsCount(ItemsFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemsCountRequest(filter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// The only method here that takes a ready-made request from the caller instead of building
        /// one, so every stock query option is set by the caller.
        /// </summary>
        public GetItemsStockResponse GetItemsStock(GetItemsStockRequest getItemsStockRequest)
        {
            try
            {
                return _service.EncryptedClient.Post(getItemsStockRequest);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns only the ItemsCategoryModels array from the response.
        /// </summary>
        public ItemsCategoryModel[] GetItemCategory(ItemsCategoriesFilter categoriesFilter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemsCategoriesRequest(categoriesFilter)).ItemsCategoryModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// On failure a response is built from the exception instead of returning null, so callers
        /// read the outcome from one object either way.
        /// </summary>
        public AddOrUpdatePriceTableResponse AddOrUpdatePriceTable(long itemId, double newPrice, string user)
        {
            try
            {
                return _service.EncryptedClient.Post(new AddOrUpdatePriceTableRequest(itemId, newPrice, user));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new AddOrUpdatePriceTableResponse(ex);
            }
        }

        /// <summary>
        /// Builds an AddOrUpdateItemsResponse from the exception on failure, matching
        /// AddOrUpdatePriceTable.
        /// </summary>
        public Common.Service.ServiceModel.Items.Response.AddOrUpdateItemsResponse AddOrUpdateItem(ItemModel itemModel)
        {
            try
            {
                return _service.EncryptedClient.Post(new AddOrUpdateItemRequest(itemModel));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new Common.Service.ServiceModel.Items.Response.AddOrUpdateItemsResponse(ex);
            }
        }

        /// <summary>
        /// Same exception-to-response handling as the add-or-update calls above.
        /// </summary>
        public AddItemReferenceResponse AddSuppReference(SupplierReferenceModel suppRefModel)
        {
            try
            {
                return _service.EncryptedClient.Post(new AddItemReferenceRequest(suppRefModel));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new AddItemReferenceResponse(ex);
            }
        }

        /// <summary>
        /// Deletes all given ids in one request; unlike the add calls it returns null on failure,
        /// so callers must check for null.
        /// </summary>
        public DeleteItemsResponse DeleteItems(long[] itemIds)
        {
            try
            {
                return _service.EncryptedClient.Post(new DeleteItemsRequest(itemIds));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns only the server message from the check response, or null if the call fails.
        /// </summary>
        public ServerMsgModel CheckItem(ItemModel itemModel)
        {
            try
            {
                return _service.EncryptedClient.Post(new CheckItemRequest(itemModel)).ServerMsgModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Filtered reference list; pair with GetItemsReferencesCount, which also returns a
        /// response object and null on failure.
        /// </summary>
        public GetItemsReferencesResponse GetItemsReferences(ItemsReferenceFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemsReferencesRequest(filter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Looks up one reference by supplier id and reference text, while GetItemsReferences and
        /// its count take a filter.
        /// </summary>
        public GetItemReferenceResponse GetItemReference(long suppId, string reference)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemReferenceRequest(suppId, reference));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        public GetItemsReferencesCountResponse GetItemsReferencesCount(ItemsReferenceFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemsReferencesCountRequest(filter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// The Import methods each post one record and reduce the response to its Result flag;
        /// false can mean either a false Result from the server or an exception.
        /// </summary>
        public bool ImportItem(ItemModel itemModel)
        {
            try
            {
                return _service.EncryptedClient.Post(new ImportItemRequest(itemModel)).Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        public bool ImportBarcodes(BarcodeImportModel barcodeImportModel)
        {
            try
            {
                return _service.EncryptedClient.Post(new ImportBarcodesRequest(barcodeImportModel)).Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
        public bool ImportSuppRef(SupplierReferenceModel suppRefmodel)
        {
            try
            {
                return _service.EncryptedClient.Post(new ImportSuppRefRequest(suppRefmodel)).Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        public bool ImportItemPrice(PriceImportModel priceImportModel)
        {
            try
            {
                return _service.EncryptedClient.Post(new ImportItemPriceRequest(priceImportModel)).Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }

        public bool ImportItemPlu(PluImportModel pluImportModel)
        {
            try
            {
                return _service.EncryptedClient.Post(new ImportItemPluRequest(pluImportModel)).Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// A failed call returns 0, which cannot be told apart from a genuine zero cost.
        /// </summary>
        public double GetItemCost(long itemId, long warehouseId)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemCostRequest(itemId, warehouseId)).ItemCost;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Like the add calls, wraps exceptions in a response object rather than returning null.
        /// </summary>
        public GetNextBalancePluResponse GetNextBalancePlu(long balanceId)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetNextBalancePluRequest(balanceId));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new GetNextBalancePluResponse(ex);
            }
        }


        /// <summary>
        /// Sends all ids, the shared ItemBulkUpdateModel and the user name in a single request;
        /// failures come back as a BulkUpdateItemsResponse built from the exception.
        /// </summary>
        public BulkUpdateItemsResponse BulkUpdateItems(long[] itemIds, ItemBulkUpdateModel itemModel, string user)
        {
            try
            {
                return _service.EncryptedClient.Post(new BulkUpdateItemsRequest(itemIds, itemModel, user));

            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return new BulkUpdateItemsResponse(ex);
            }
        }
       
        /// <summary>
        /// warehouseId is nullable and forwarded as is, together with the withStock flag, to
        /// GetItemVariantStocksRequest.
        /// </summary>
        public GetItemVariantStocksResponse GetItemVariantStocks(long itemId, bool withStock, long? warehouseId)
        {

            try
            {
                return _service.EncryptedClient.Post(new GetItemVariantStocksRequest(itemId, withStock,warehouseId));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Requests item data for the given DeviceImportType and returns null on failure.
        /// </summary>
        public GetItemForExportDeviceResponse GetItemForExportDevice(DeviceImportType deviceImportType)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemForExportDeviceRequest(deviceImportType));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
    }
}
