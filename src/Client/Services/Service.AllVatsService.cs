/*
 * Fetches VAT models from the server in one request and returns the array, or null after logging
 * any failure.
 */
using System;
using System.Windows;


using Common.Service.ServiceModel.Supplier;
using Common.Model.Filter;
using Common.Helper;
using Common.Model;
using Common.Service.ServiceModel.Vat;
using ServiceStack;
using Client.Services;

namespace Client.Services
{
    partial class Service
    {
        public VatModel[] GetVats()
        {
            try
            {
                // An empty VatFilter is sent, so the client applies no criteria; a null response
                // would throw here and also end as null.
                var resp = _service.EncryptedClient.Post(new GetVatsRequest(new VatFilter()));
                return resp.VatModels;
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }
    }
}
