/*
 * Read-only supplier queries for the client: a filtered list and a matching count, each posted
 * through _service.EncryptedClient.Post. On any exception the error is logged, and the list call
 * returns null while the count returns 0. Callers paging through suppliers should treat those
 * values as a possible failure, not only as no data.
 */
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Supplier;
using Common.Service.ServiceModel.Supplier.Request;
using Common.Service.ServiceModel.Supplier.Response;
using ServiceStack;
using System;

namespace Client.Services
{
    partial class Service
    {
        /// <summary>
        /// Metodo per l'ottenimento dei Suppliers
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public SupplierModel[] GetSuppliers(SuppliersFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetSuppliersRequest(filter));
                // Null here means either a caught failure or a response with no array set.
                return response.SupplierModels;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e,1000);
                return null;
            }
        }
        /// <summary>
        /// Metodo per l'ottenimento del numero dei Suppliers
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public int GetSuppliersCount(SuppliersFilter filter)
        {
            try
            {
                var response = _service.EncryptedClient.Post(new GetSuppliersCountRequest(filter));
                return response.Count;
            }
            catch (Exception e)
            {
                Common.Helper.Logger.Error(e,1000);
                return 0;
            }
        }
    }
}
