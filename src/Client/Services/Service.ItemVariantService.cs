/*
 * Wraps the item-variant remote operations for the client. Each method builds one request object,
 * posts it through the shared _service.EncryptedClient, and returns either the whole response or
 * one field of it. No method throws to its caller. Any exception is logged under the method's name
 * and replaced by a fallback: 0 for counts and null for responses. Callers therefore have to check
 * for those values.
 */
using System;
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel;
using ServiceStack;

namespace Client.Services
{
    public partial class Service
    {
        #region [ItemVariant]

        public int GetItemVariantCount(ItemVariantFilter filter)
        {
            try
            {
                // Reading response.Count is inside the try, so a failure while sending, while
                // deserializing or while reading the reply all land in the catch below.
                GetItemVariantCountResponse response = _service.EncryptedClient.Post<GetItemVariantCountResponse>(new GetItemVariantCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetItemVariantCount));
                // A failed call and a filter that matches nothing both come back as 0, so the
                // caller cannot tell them apart from the return value.
                return 0;
            }
        }

        public GetItemVariantResponse GetItemVariant(long id)
        {
            try
            {
                GetItemVariantResponse response = _service.EncryptedClient.Post<GetItemVariantResponse>(new GetItemVariantRequest(id));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetItemVariant));
                return null;
            }
        }
        /// <summary>
        /// Sends exactly the same GetItemVariantCountRequest and reads the same Count as
        /// GetItemVariantCount. Only the name written to the log differs.
        /// </summary>
        public int GetVariantsCount(ItemVariantFilter filter)
        {
            try
            {
                GetItemVariantCountResponse response = _service.EncryptedClient.Post<GetItemVariantCountResponse>(new GetItemVariantCountRequest(filter));
                return response.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetVariantsCount));
                return 0;
            }
        }

        public AddOrUpdateItemVariantResponse AddOrUpdateItemVariant(ItemVariantModel model)
        {
            try
            {
                AddOrUpdateItemVariantResponse response = _service.EncryptedClient.Post<AddOrUpdateItemVariantResponse>(new AddOrUpdateItemVariantRequest(model));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(AddOrUpdateItemVariant));
                return null;
            }
        }
        /// <summary>
        /// The whole array goes in a single request, so deleting many variants is still one round
        /// trip. A null return means an exception was caught and logged.
        /// </summary>
        public DeleteItemVariantsResponse DeleteItemVariants(ItemVariantModel[] models)
        {
            try
            {
                DeleteItemVariantsResponse response = _service.EncryptedClient.Post<DeleteItemVariantsResponse>(new DeleteItemVariantsRequest(models));
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(DeleteItemVariants));
                return null;
            }
        }

        #endregion [ItemVariant]
    }
}
