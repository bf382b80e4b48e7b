/*
 * Client wrappers for payments: single fetch, filtered list and count, save, confirm, bulk delete
 * and a filtered summary. Each method posts one request built from its argument through
 * _service.EncryptedClient. Fetch, save, confirm and summary return the full response, while list,
 * count and delete unwrap one member. Any exception is caught, logged under the method name and
 * turned into null, 0 or false, so no call throws to its caller.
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
        #region [Payments]

        public GetPaymentResponse GetPayment(long id)
        {
            try
            {
                var res = _service.EncryptedClient.Post<GetPaymentResponse>(new GetPaymentRequest(id: id));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetPayment));
                return null;
            }
        }

        public PaymentsModel[] GetPayments(PaymentsFilter filter)
        {
            try
            {
                var res = _service.EncryptedClient.Post<GetPaymentsResponse>(new GetPaymentsRequest(filter));
                return res.PaymentsModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetPayments));
                return null;
            }

        }

        public int GetPaymentsCount(PaymentsFilter filter)
        {
            try
            {
                var res = _service.EncryptedClient.Post<GetPaymentsCountResponse>(new GetPaymentsCountRequest(filter));
                // 0 is returned both when nothing matches and when the call fails.
                return res.Count;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetPaymentsCount));
                return 0;
            }
        }

        public AddOrUpdatePaymentResponse AddOrUpdatePayment(PaymentsModel currModel)
        {
            try
            {
                var res = _service.EncryptedClient.Post<AddOrUpdatePaymentResponse>(new AddOrUpdatePaymentRequest(currModel));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(AddOrUpdatePayment));
                return null;
            }
        }

        /// <summary>
        /// Posts only a ConfirmedPaymentRequest carrying the whole model. It does not save the
        /// model through AddOrUpdatePayment first.
        /// </summary>
        public ConfirmedPaymentResponse ConfirmPayment(PaymentsModel currModel)
        {
            try
            {
                var res = _service.EncryptedClient.Post<ConfirmedPaymentResponse>(new ConfirmedPaymentRequest(currModel));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(ConfirmPayment));
                return null;
            }
        }

        /// <summary>
        /// All models are sent in one DeletePaymentsRequest. False means either that the server
        /// reported false or that the call threw.
        /// </summary>
        public bool DeletePayments(PaymentsModel[] currModel)
        {
            try
            {
                var res = _service.EncryptedClient.Post<DeletePaymentsResponse>(new DeletePaymentsRequest(currModel));
                return res.Result;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(DeletePayments));
                return false;
            }
        }
        /// <summary>
        /// Takes the same PaymentsFilter type as GetPayments and GetPaymentsCount. It returns the
        /// summary response unchanged, or null on failure.
        /// </summary>
        public GetSummaryPaymentsResponse GetSummaryPayments(PaymentsFilter paymentsFilter)
        {
            try
            {
                var res = _service.EncryptedClient.Post<GetSummaryPaymentsResponse>(new GetSummaryPaymentsRequest(paymentsFilter));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetSummaryPayments));
                return null;
            }
        }

        #endregion [Payments]
    }
}
