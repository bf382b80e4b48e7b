/*
 * Price-list (price group) operations for the client: read a filtered list, count it, save one
 * group and delete several. Each method posts a typed request through
 * _service.EncryptedClient.Post and returns one field of the response. On any exception it logs
 * the error and returns a fallback instead of rethrowing, so null, 0 or false can mean a failure
 * as well as an empty result.
 */
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.PriceGroups.Request;
using Common.Service.ServiceModel.PriceGroups.Response;
using ServiceStack;
using System;

namespace Client.Services
{
    partial class Service
    {
        /// <summary>
        /// Metodo per l'ottenimento dei listini prezzi
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public PriceGroupsModel[] GetPriceGroups(PriceGroupsFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetPriceGroupsRequest(filter));
                // Returns whatever array the response carries. A caught failure yields null rather
                // than an empty array, so callers should test for null before iterating.
                return response.PriceGroupsModels;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e,1000);
                return null;
            }
        }
        /// <summary>
        /// Metodo per l'ottenimento del numero dei listini prezzi
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int GetPriceGroupsCount(PriceGroupsFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetPriceGroupsCountRequest(filter));
                // A failed call also yields 0, so a count of 0 alone does not prove that no price
                // group matches the filter.
                return response.Count;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e,1000);
                return 0;
            }
        }

        /// <summary>
        /// Metodo per l'Adding/Updating di un listino prezzi
        /// </summary>
        /// <param name="priceGroupsModel"></param>
        /// <returns></returns>
        public PriceGroupsModel AddOrUpdatePriceGroup(PriceGroupsModel priceGroupsModel)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new AddOrUpdatePriceGroupsRequest(priceGroupsModel));
                // The returned model comes from the response, not from the argument; null signals
                // a caught failure.
                return response.PriceGroupsModel;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e,1000);
                return null;
            }
        }
        /// <summary>
        /// Metodo per la cancellazione dei listini prezzi
        /// </summary>
        /// <param name="priceGroupsModels"></param>
        /// <returns></returns>
        public bool DeletePriceGroups(PriceGroupsModel[] priceGroupsModels)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new DeletePriceGroupsRequest(priceGroupsModels));
                return response.Result;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return false;
            }
        }

    }
}
