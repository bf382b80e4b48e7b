/*
 * Saves and deletes suppliers by posting requests through the encrypted client of the shared
 * client manager service. On failure each method logs the exception and returns null or false.
 */
using Common.Helper;
using Common.Model;
using Common.Service.ServiceModel.PriceGroup;
using Common.Service.ServiceModel.PriceGroup.Response;
using Common.Service.ServiceModel.Supplier;
using Common.Service.ServiceModel.Supplier.Response;
using System;

namespace Client.Services
{
    public partial class Service
    {
        public SupplierModel AddOrUpdateSupplier(SupplierModel supplierModel)
        {
            try
            {
                // Returns the model carried by the response, not the instance passed in.
                var result = _service.EncryptedClient.Post(new AddOrUpdateSupplierRequest(supplierModel))
                    .SupplierModel;
                return result;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public bool DeleteSuppliers(SupplierModel[] supplierModel)
        {
            try
            {
                // The whole array goes in one request, and the outcome is the response's single
                // Result flag.
                var result = _service.EncryptedClient.Post(new DeleteSuppliersRequest(supplierModel))
                    .Result;
                return result;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // False stands for both a thrown exception and a server result of false.
                return false;
            }
        }
    }
}
