/*
 * Read-only client calls for payment types. One fetches a single type by id and returns the whole
 * response. The other lists types matching a PaymentTypeFilter and returns only the array. Both
 * log any exception and return null.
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
        #region [Payment Type]

        public GetPaymentTypeResponse GetPaymentType(long id)
        {
            try
            {
                var res = _service.EncryptedClient.Post<GetPaymentTypeResponse>(new GetPaymentTypeRequest(id: id));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetPaymentType));
                return null;
            }
        }
        public PaymentTypesModel[] GetPaymentTypes(PaymentTypeFilter filter)
        {
            try
            {
                var res = _service.EncryptedClient.Post<GetPaymentTypesResponse>(new GetPaymentTypesRequest(filter));
                // Only the PaymentTypes array reaches the caller. A null result means the call
                // threw.
                return res.PaymentTypes;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, 1000, nameof(GetPaymentTypes));
                return null;
            }
        }
        #endregion [Payment Type]
    }
}
