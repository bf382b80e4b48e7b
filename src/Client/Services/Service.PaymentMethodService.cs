/*
 * Client wrappers for payment methods: fetch by id, list and count by PaymentMethodsFilter, save
 * one and delete many. Each posts one request through _service.EncryptedClient. The single-item
 * fetch returns the whole response, and the others unwrap one member of it. Any exception is
 * logged with the method name and replaced by null, 0 or false.
 */
using System;
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.PaymentMethod;
using ServiceStack;

namespace Client.Services
{
    public partial class Service
    {
        #region [Payment Method]

        public GetPaymentMethodResponse GetPaymentMethod(long id)
        {
            try
            {
                // The named argument id: id binds to the GetPaymentMethodRequest constructor
                // parameter called id.
                var res = _service.EncryptedClient.Post<GetPaymentMethodResponse>(new GetPaymentMethodRequest(id: id));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetPaymentMethod));
                return null;
            }
        }

        public PaymentMethodsModel[] GetPaymentMethods(PaymentMethodsFilter filter)
        {
            try
            {
                var res = _service.EncryptedClient.Post<GetPaymentMethodsResponse>(new GetPaymentMethodsRequest(filter));
                // The array is read from the response property PayemMethods, under that exact
                // name.
                return res.PayemMethods;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetPaymentMethods));
                return null;
            }
        }

        public int GetPaymentMethodsCount(PaymentMethodsFilter filter)
        {
            try
            {
                var res = _service.EncryptedClient.Post<GetPaymentMethodsCountResponse>(new GetPaymentMethodsCountRequest(filter));
                return res.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetPaymentMethodsCount));
                return 0;
            }
        }

        /// <summary>
        /// Returns the model carried in the reply, not the instance passed in, so the returned
        /// object reflects what the server sent back.
        /// </summary>
        public PaymentMethodsModel AddOrUpdatePaymentMethod(PaymentMethodsModel currModel)
        {
            try
            {
                var res = _service.EncryptedClient.Post<AddOrUpdatePaymentMethodResponse>(new AddOrUpdatePaymentMethodRequest(currModel));
                return res.PaymentMethodModel;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(AddOrUpdatePaymentMethod));
                return null;
            }
        }

        /// <summary>
        /// The whole array goes in one request. False covers both a negative result from the server
        /// and a caught exception.
        /// </summary>
        public bool DeletePaymentMethods(PaymentMethodsModel[] currModel)
        {
            try
            {
                var res = _service.EncryptedClient.Post<DeletePaymentMethodsResponse>(new DeletePaymentMethodsRequest(currModel));
                return res.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(DeletePaymentMethods));
                return false;
            }
        }
        #endregion [Payment Method]
    }
}
