/*
 * Client-side calls for nations. Each method posts one request built from its argument through
 * _service.EncryptedClient. Instead of the reply itself, it returns a single member of it: the
 * model array, the count, the saved model or the result flag. Exceptions never escape; they are
 * logged under the method name and replaced with null, 0 or false.
 */
using System;
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Nation;
using ServiceStack;

namespace Client.Services
{
    public partial class Service
    {
        #region [Nation]

        public NationModel[] GetNations(NationsFilter nationFilter)
        {
            try
            {
                GetNationsResponse res = _service.EncryptedClient.Post<GetNationsResponse>(new GetNationsRequest(nationFilter));
                // Only NationModels is handed back, so anything else in the reply is not visible
                // to callers. Null means the call threw.
                return res.NationModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetNations));
                return null;
            }
        }

        public int GetNationsCount(NationsFilter nationFilter)
        {
            try
            {
                GetNationsCountResponse res = _service.EncryptedClient.Post<GetNationsCountResponse>(new GetNationsCountRequest(nationFilter));
                return res.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetNationsCount));
                return 0;
            }
        }
        /// <summary>
        /// Returns the model from the reply, not the instance passed in.
        /// </summary>
        public NationModel AddOrUpdateNation(NationModel nationModel)
        {
            try
            {
                AddOrUpdateNationResponse res = _service.EncryptedClient.Post<AddOrUpdateNationResponse>(new AddOrUpdateNationRequest(nationModel));
                return res.NationModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(AddOrUpdateNation));
                return null;
            }
        }
        /// <summary>
        /// Takes an array and sends every model in one DeleteNationsRequest. False means either
        /// that the server reported false or that the call threw.
        /// </summary>
        public bool DeleteNation(NationModel[] nationModels)
        {
            try
            {
                DeleteNationsResponse res = _service.EncryptedClient.Post<DeleteNationsResponse>(new DeleteNationsRequest(nationModels));
                return res.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(DeleteNation));
                return false;
            }
        }
        #endregion [Nation]
    }
}
