/*
 * Adds warehouse reads, counts, saves and deletes to the client Service, and also holds its
 * constructor. The constructor stores the client manager service whose encrypted client every
 * partial-class method uses. Each call is a single post in a try block, and failures are logged
 * and returned as null, 0 or false.
 */
using System;
using Common.Service.ServiceModel.Warehouse;
using Common.Service.ServiceModel.Warehouse.Response;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceModel.Warehouse.Request;
using Common.Helper;

namespace Client.Services
{
    public partial class Service
    {
        public WarehouseModel[] GetWarehouses(WarehouseFilter warehouseFilter)
        {
            try
            {
                // Returns the response's warehouse array, or null when the post throws.
                var response = _service.EncryptedClient.Post(new GetWarehousesRequest(warehouseFilter));
                return response.Warehouses;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }
        public int GetWarehousesCount(WarehouseFilter warehouseFilter)
        {
            try
            {
                // A 0 can mean either no matching warehouses or a failed call.
                var response = _service.EncryptedClient.Post(new GetWarehousesCountRequest(warehouseFilter));
                return response.Count;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return 0;
            }
        }
        public WarehouseModel AddOrUpdateWarehouse(WarehouseModel warehouseModel)
        {
            try
            {
                // The saved warehouse comes from the response, not from the argument.
                var result = _service.EncryptedClient.Post(new AddOrUpdateWarehouseRequest(warehouseModel))
                    .WarehouseModel;
                return result;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return null;
            }
        }

        public bool DeleteWarehouse(WarehouseModel[] warehouseModel)
        {
            try
            {
                // All listed warehouses are deleted in one request, and a single flag comes back.
                var result = _service.EncryptedClient.Post(new DeleteWarehousesRequest(warehouseModel))
                    .Result;
                return result;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Every method in the partial class posts through the EncryptedClient of the object stored
        /// here. If it is null, each call throws inside its try block and returns its failure
        /// value.
        /// </summary>
        public Service(CR_ClientManagerService.ClientManagerService service)
        {
            _service = service;
        }
    }
}
