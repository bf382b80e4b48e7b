/*
 * Client-side calls for item lists and the price data used with them, each posting one request
 * through the encrypted client and returning either the whole response or one field of it. No type
 * argument is given to Post, so C# infers the response type from the request object passed in, and
 * the request class decides what comes back. Failures are logged and turned into null, or 0 for
 * the count, so callers must check for those values before reading the result.
 */
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.ItemLists;
using Common.Service.ServiceModel.ItemLists.Request;
using Common.Service.ServiceModel.ItemLists.Response;
using Common.Service.ServiceModel.PriceGroups.Request;
using Common.Service.ServiceModel.PriceGroups.Response;

namespace Client.Services
{
	public partial class Service
    {
        public GetItemListsResponse GetItemLists(ItemListFilter filter)
        {
            try
            {
                GetItemListsResponse result = _service.EncryptedClient.Post(new GetItemListsRequest(filter));
                return result;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Fetches one list by its numeric identifier, and null means the post threw or the reply
        /// itself was null.
        /// </summary>
        public GetItemListResponse GetItemList(long listId)
        {
            try
            {
                GetItemListResponse result = _service.EncryptedClient.Post(new GetItemListRequest(listId));
                return result;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public int GetItemListsCount(ItemListFilter filter)
        {
            try
            {
                GetItemListsCountResponse result = _service.EncryptedClient.Post(new GetItemListsCountRequest(filter));
                return result.Count;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return 0;
            }
        }
        public AddOrUpdateItemListResponse AddOrUpdateItemList(ItemListModel itemListModel)
        {
            try
            {
                AddOrUpdateItemListResponse result = _service.EncryptedClient.Post(new AddOrUpdateItemListRequest(itemListModel));
                return result;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public DeleteItemListsResponse DeleteItemLists(ItemListModel[] itemListModels)
        {
            try
            {
                DeleteItemListsResponse result = _service.EncryptedClient.Post(new DeleteItemListsRequest(itemListModels));
                return result;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        /// <summary>
        /// Takes no input because the request is built with no arguments, and the code comes from
        /// the ItemListCode field of the reply, or is null if the call throws.
        /// </summary>
        public string GetItemListCode()
        {
            try
            {
                GetItemListCodeResponse result = _service.EncryptedClient.Post(new GetItemListCodeRequest());
                return result.ItemListCode;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
        public PriceGroupsModel[] GetPriceList()
        {
            try
            {
                // Price groups are fetched with a filter built here from a fixed argument, so the
                // caller cannot narrow the result through this method.
                GetPriceGroupsResponse result = _service.EncryptedClient.Post(new GetPriceGroupsRequest(new PriceGroupsFilter("")));
                return result.PriceGroupsModels;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }

        public GetItemListPriceChangedResponse GetItemListPrice(System.DateTime fromDate, System.DateTime toDate, bool onlyStocked, long priceGroupId, bool? weighted, long[] excludedDep)
        {
            try
            {
                // All six arguments, including the nullable weighted flag and the excludedDep
                // array, are forwarded in order without checks, so null handling for them is left
                // to the request and the server.
                GetItemListPriceChangedResponse result = _service.EncryptedClient.Post(new GetItemListPriceChangedRequest(fromDate, toDate, onlyStocked, priceGroupId, weighted, excludedDep));
                return result;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }

        public GenerateListFromFilterResponse GenerateListFromFilter(ViewItemFilter filter, string name, long? priceGroup, string user)
        {
            try
            {
                // The filter, name, nullable priceGroup and user are forwarded unchanged into a
                // single request, and the response is returned whole so the caller decides how to
                // read it.
                var result = _service.EncryptedClient.Post(new GenerateListFromFilterRequest(filter, name, priceGroup, user));
                return result;
            }
            catch (System.Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }
    }
}
