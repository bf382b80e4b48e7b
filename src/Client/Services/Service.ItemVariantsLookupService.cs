/*
 * Looks up item variants matching a filter by posting one request, and returns the server's
 * response or null after logging any exception.
 */
using System;
using System.Windows;


using Common.Model.Filter;
using Common.Helper;
using Common.Model;
using Common.Service.ServiceModel;
using ServiceStack;

namespace Client.Services
{
    partial class Service
    {
        public GetItemVariantsResponse GetItemVariants(ItemVariantFilter filter)
        {
            try
            {
                return _service.EncryptedClient.Post(new GetItemVariantsRequest(filter));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return null;
            }
        }

    }
}
