/*
 * Looks up, lists and counts read-only view rows for item references, items and meat control
 * records through the shared client manager. The single-item lookups try several keys one at a
 * time, posting a request per key until one returns a model. The list and count methods post one
 * request each. Exceptions are logged, and null or 0 is returned.
 */
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Model.View;
using Common.Service.ServiceModel.Vat;
using Common.Service.ServiceModel.Vat.Response;
using Common.Service.ServiceModel.Views.ViewMeatControl;
using System;

namespace Client.Services
{
    public partial class Service
    {
        #region ViewItemReference

        /// <summary>
        /// Tries the keys in a fixed order: reference, then barcode, then internal code, then
        /// description. Each lookup runs only while the result is still null and its argument is
        /// non-empty. suppId and warehouseID go with every attempt. If all keys are empty or
        /// nothing matches, the result is null.
        /// </summary>
        public ViewItemReferenceModel GetViewItemReference(long suppId, long? warehouseID, string reference, string codeInt, string barcode, string description)
        {
            try
            {
                ViewItemReferenceModel result = null;
                if (!string.IsNullOrEmpty(reference))
                    result = _service.EncryptedClient.Post(new GetViewItemReferenceRequest(suppId, warehouseID, reference, null, null, null))?.ViewItemReferenceModel;
                if (result == null && !string.IsNullOrEmpty(barcode))
                    result = _service.EncryptedClient.Post(new GetViewItemReferenceRequest(suppId, warehouseID, null, null, barcode.StartsWith("2") ? barcode.Substring(0, 7) : barcode, null))?.ViewItemReferenceModel;
                if (result == null && !string.IsNullOrEmpty(codeInt))
                    result = _service.EncryptedClient.Post(new GetViewItemReferenceRequest(suppId, warehouseID, null, codeInt, null, null))?.ViewItemReferenceModel;
                // Description is the last key tried, so it is only used when every earlier key was
                // empty or matched nothing.
                if (result == null && !string.IsNullOrEmpty(description))
                    result = _service.EncryptedClient.Post(new GetViewItemReferenceRequest(suppId, warehouseID, null, null, null, description))?.ViewItemReferenceModel;

                return result;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public ViewItemReferenceModel[] GetViewItemReferences(ViewItemReferenceFilter filter)
        {
            try
            {
                GetViewItemReferencesResponse response = _service.EncryptedClient.Post(new GetViewItemReferencesRequest(filter));
                // Null on failure, so callers check before use.
                return response.ViewItemReferenceModels;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public int GetViewItemReferencesCount(ViewItemReferenceFilter filter)
        {
            try
            {
                GetViewItemReferencesCountResponse response = _service.EncryptedClient.Post(new GetViewItemReferencesCountRequest(filter));
                // A 0 result may be a failure as well as an empty match.
                return response.Count;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return 0;
            }
        }

        #endregion ViewItemReference

        #region ViewItem

        /// <summary>
        /// Tries the item id, then the barcode, then the internal code, stopping at the first
        /// non-null model. codeInt and barcode default to empty strings, so a call with only an id
        /// makes at most one request. priceGroupId is passed with every attempt.
        /// </summary>
        public ViewItemModel GetViewItem(long? itemId, string codeInt = "", string barcode = "", long? priceGroupId = null)
        {
            try
            {
                ViewItemModel result = null;
                // A null id skips straight to the barcode lookup.
                if (itemId != null)
                    result = _service.EncryptedClient.Post(new GetViewItemRequest(itemId, null, null, priceGroupId))?.ViewItemModel;
                if (result == null && !string.IsNullOrEmpty(barcode))
                    result = _service.EncryptedClient.Post(new GetViewItemRequest(null, null, barcode.StartsWith("2") ? barcode.Substring(0, 7) : barcode, priceGroupId))?.ViewItemModel;
                if (result == null && !string.IsNullOrEmpty(codeInt))
                    result = _service.EncryptedClient.Post(new GetViewItemRequest(null, codeInt, null, priceGroupId))?.ViewItemModel;

                return result;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public ViewItemModel[] GetViewItems(ViewItemFilter filter)
        {
            try
            {
                GetViewItemsResponse response = _service.EncryptedClient.Post(new GetViewItemsRequest(filter));
                // The item array from the response, or null if the post throws.
                return response.ViewItemModels;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public int GetViewItemsCount(ViewItemFilter filter)
        {
            try
            {
                GetViewItemsCountResponse response = _service.EncryptedClient.Post(new GetViewItemsCountRequest(filter));
                // Returns 0 both for no matches and on failure.
                return response.Count;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return 0;
            }
        }

        #endregion ViewItem

        #region ViewMeatControlModel

        public ViewMeatControlModel[] GetViewMeatControls(ViewMeatControlFilter filter)
        {
            try
            {
                GetViewMeatControlsResponse response = _service.EncryptedClient.Post(new GetViewMeatControlsRequest(filter));
                // The meat control rows from the response, or null when the call fails.
                return response.ViewMeatControlModels;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public int GetViewMeatControlsCount(ViewMeatControlFilter filter)
        {
            try
            {
                GetViewMeatControlsCountResponse response = _service.EncryptedClient.Post(new GetViewMeatControlsCountRequest(filter));
                // Returns 0 on exception as well as when nothing matches the filter.
                return response.Count;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return 0;
            }
        }

        #endregion ViewMeatControlModel
    }
}
