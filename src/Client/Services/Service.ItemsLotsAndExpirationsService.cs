/*
 * Reads item lot and expiration records and their count for a shared filter, and sends edited
 * records back in one batch update. Each call logs exceptions and returns a neutral value instead
 * of throwing.
 */
using Common.Model.Filter;
using Common.Service.ServiceModel.Items;
using Common.Service.ServiceModel.ItemsLotsAndExpirations;
using System;

namespace Client.Services
{
    partial class Service
    {
        public GetItemLotsAndExpirationsResponse GetItemLotsAndExpirations(ItemLotsAndExpirationsFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemLotsAndExpirationsRequest(filter));
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns 0 both when nothing matches and when the request fails.
        /// </summary>
        public int GetItemLotsAndExpirationsCount(ItemLotsAndExpirationsFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemLotsAndExpirationsCountRequest(filter)).Count;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return 0;
            }
        }
        /// <summary>
        /// The whole array goes in one request; false covers both a false Result from the server
        /// and any exception, so callers cannot tell which happened.
        /// </summary>
        public bool UpdateLotAndExp(Common.Model.ItemLotsAndExpirationModel[] listToUpd)
        {
            try
            {
                return _service.EncryptedClient.Post(new UpdateLotAndExpRequest(listToUpd)).Result;
            }
            catch (Exception ex)
            {
                Common.Helper.Logger.Error(ex);
                return false;
            }
        }

    }
}
