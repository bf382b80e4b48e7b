/*
 * Client wrappers for numeration requests. The item-prefix methods use the general numeration
 * request and response types with NumerationsFilter and NumerationsModel arguments. Every method
 * returns the full response object, or null after logging when any exception is thrown, so even
 * the count call yields a response rather than an int. The default lookup and the take both fix a
 * true flag in their request that callers cannot change.
 */
using System;
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Documents;
using Common.Service.ServiceModel.Numerations.Request;
using Common.Service.ServiceModel.Numerations.Response;
using ServiceStack;
using Common.Enum;

namespace Client.Services
{
    public partial class Service
    {
        #region [Numeration]

        /// <summary>
        /// The request is always built with true as its second argument; callers cannot set it.
        /// </summary>
        public GetDefaultNumerationDefaultResponse GetDefaultNumerationDefault(NumerationType numerationType)
        {
            // A null return only means the call threw. The exception itself stays in the log and
            // is not passed on to the caller.
            try
            {
                GetDefaultNumerationDefaultResponse res = _service.EncryptedClient.Post<GetDefaultNumerationDefaultResponse>(new GetDefaultNumerationDefaultRequest(numerationType, true));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetDefaultNumerationDefault));
                return null;
            }
        }

        public GetNumerationsResponse GetItemPrefix(NumerationsFilter filter)
        {
            try
            {
                GetNumerationsResponse res = _service.EncryptedClient.Post<GetNumerationsResponse>(new GetNumerationsRequest(filter));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetItemPrefix));
                return null;
            }
        }
        /// <summary>
        /// Returns the count response object itself rather than a number, so callers must check for
        /// null before reading anything from it.
        /// </summary>
        public GetNumerationsCountResponse GetItemPrefixCount(NumerationsFilter filter)
        {
            try
            {
                GetNumerationsCountResponse res = _service.EncryptedClient.Post<GetNumerationsCountResponse>(new GetNumerationsCountRequest(filter));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetItemPrefixCount));
                return null;
            }
        }
        public AddOrUpdateNumerationResponse AddOrUpdateItemPrefix(NumerationsModel itemPrefixModel)
        {
            try
            {
                AddOrUpdateNumerationResponse res = _service.EncryptedClient.Post<AddOrUpdateNumerationResponse>(new AddOrUpdateNumerationRequest(itemPrefixModel));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(AddOrUpdateItemPrefix));
                return null;
            }
        }
        /// <summary>
        /// All models travel together in one DeleteNumerationsRequest, while the reply is typed as
        /// the singular DeleteNumerationResponse.
        /// </summary>
        public DeleteNumerationResponse DeleteItemPrefix(NumerationsModel[] itemPrefixModels)
        {
            try
            {
                DeleteNumerationResponse res = _service.EncryptedClient.Post<DeleteNumerationResponse>(new DeleteNumerationsRequest(itemPrefixModels));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(DeleteItemPrefix));
                return null;
            }
        }
        /// <summary>
        /// Passes true as the second request argument, the same fixed value
        /// GetDefaultNumerationDefault uses. The model is sent exactly as given.
        /// </summary>
        public TakeNumerationResponse TakeItemPrefix(NumerationsModel itemPrefixModel)
        {
            try
            {
                TakeNumerationResponse res = _service.EncryptedClient.Post<TakeNumerationResponse>(new TakeNumerationRequest(itemPrefixModel, true));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(TakeItemPrefix));
                return null;
            }
        }

        #endregion [Numeration]
    }
}
