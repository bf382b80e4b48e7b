using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Model.Internal;
using Common.Service.ServiceModel.Rates;
using ServiceStack;
using System;

namespace Client.Services
{
    partial class Service
    {
        /// <summary>
        /// Metodo che prende una rata data la chiave primaria
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public GetRateResponse GetRate(long id)
        {
            // Unlike the other getters this returns the full response, or null when the call
            // throws.
            try
            {
                var response = _service.EncryptedClient.Post(new GetRateRequest(id));
                return response;
            }
            catch (Exception e)
            {
                Logger.Error(e,1000);
                return null;
            }
        }
        /// <summary>
        /// Metodo che ritorna un array di rate
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public RatesModel[] GetRates(RatesFilter filter)
        {
            try
            {
                // Null on failure rather than an empty array.
                var response = _service.EncryptedClient.Post(new GetRatesRequest(filter));
                return response.RatesModels;
            }
            catch (Exception e)
            {
                Logger.Error(e,1000);
                return null;
            }
        }
        /// <summary>
        /// Metodo che ritorna il numero di rate computate secondo il filtro
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int GetRatesCount(RatesFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetRatesCountRequest(filter));

                // 0 when the call throws, the same as no matching instalments.
                return response.Count;
            }
            catch (Exception e)
            {
                Logger.Error(e,1000);
                return 0;
            }
        }
        /// <summary>
        /// Metodo di interfaccia per il pagamento della rata
        /// </summary>
        /// <param name="rateModel"></param>
        /// <returns></returns>
        public BooleanResponse PaymentRate(RatesModel rateModel, string paymentInfo, DateTime datePayment)
        {
            try
            {
                // Payment info and date travel with the model in one request, so the server
                // records them together.
                var response = _service.EncryptedClient.Post(new PaymentRateRequest(rateModel, paymentInfo ,datePayment));
                return response.BoolRes;
            }
            catch (Exception e)
            {
                Logger.Error(e,1000);
                // The failure is wrapped in a BooleanResponse built from the exception, so callers
                // never get null here.
                return new BooleanResponse(e);
            }
        }
        /// <summary>
        /// Metodo che ritorna il sommario delle rate
        /// </summary>
        /// <param name="ratesFilter"></param>
        /// <returns></returns>
        public GetSummaryRatesResponse GetSummaryRates(RatesFilter ratesFilter)
        {
            try
            {
                // Null on failure; callers must check before reading the summary.
                var response = _service.EncryptedClient.Post(new GetSummaryRatesRequest(ratesFilter));
                return response;
            }
            catch (Exception e)
            {
                Logger.Error(e,1000);
                return null;
            }
        }
    }
}
