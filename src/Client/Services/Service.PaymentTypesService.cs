/*
 * Client-side wrappers for payment-type operations: each method builds a request, sends it through
 * _service.EncryptedClient.Post and unwraps one field of the typed response. Any exception is
 * logged with Logger.Error and turned into a neutral value (0, null or false). Callers therefore
 * never see the exception, and must treat that value as a possible failure.
 */
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.PaymentMethod;
using ServiceStack;
using System;

namespace Client.Services
{
    public partial class Service
    {
        public int GetPaymentTypesCount(PaymentTypeFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetPaymentTypesCountRequest(filter));
                return response.Count;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return 0;
            }
        }

        public PaymentTypesModel AddOrUpdatePaymentType(PaymentTypesModel currModel)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new AddOrUpdatePaymentTypeRequest(currModel));
                return response.PaymentTypesModel;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e, 1000);
                return null;
            }
        }

        /// <summary>
        /// A false result comes both from a server response whose Result is false and from a caught
        /// exception, so the two cannot be told apart here.
        /// </summary>
        public bool DeletePaymentType(PaymentTypesModel[] currModel)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new DeletePaymentTypesRequest(currModel));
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
