/*
 * Reads, counts, saves and deletes VAT records through the shared client manager's encrypted
 * client. Each method wraps one post in a try block and logs failures. Failures come back as null
 * for models, 0 for counts and false for deletes.
 */
using Common.Helper;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Supplier;
using Common.Service.ServiceModel.Supplier.Response;
using Common.Service.ServiceModel.Vat;
using Common.Service.ServiceModel.Vat.Response;
using System;

namespace Client.Services
{
    public partial class Service
    {
        /// <summary>
        /// Returns the VAT models in the response, or null when the post throws.
        /// </summary>
        public VatModel[] GetVats(VatFilter vatFilter)
        {
            try
            {
                GetVatsResponse response = _service.EncryptedClient.Post(new GetVatsRequest(vatFilter));
                return response.VatModels;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Returns the server count for the filter. A 0 cannot be told apart from a failed call.
        /// </summary>
        public int GetVatsCount(VatFilter vatFilter)
        {
            try
            {
                GetVatsCountResponse response = _service.EncryptedClient.Post(new GetVatsCountRequest(vatFilter));
                return response.Count;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return 0;
            }
        }

        /// <summary>
        /// The result is the model in the response, so the caller should use it in place of the
        /// object it sent.
        /// </summary>
        public VatModel AddOrUpdateVat(VatModel vatModel)
        {
            try
            {
                AddOrUpdateVatResponse response = _service.EncryptedClient.Post(new AddOrUpdateVatRequest(vatModel));
                return response.VatModel;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        /// <summary>
        /// Deletes every VAT model in the array in one request, and the single Result flag is
        /// returned.
        /// </summary>
        public bool DeleteVats(VatModel[] vatModel)
        {
            try
            {
                DeleteVatsResponse response = _service.EncryptedClient.Post(new DeleteVatsRequest(vatModel));
                return response.Result;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // False covers both a thrown exception and a server refusal.
                return false;
            }
        }
    }
}
