/*
 * Request and response pair for deleting several warehouses in one call; the response holds
 * nothing beyond ResponseModel.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Warehouse.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Warehouse.Request
{
    /// <summary>
    /// Request that carries the warehouses to be deleted together.
    /// </summary>
    [Serializable]
    public class DeleteWarehousesRequest : IReturn<DeleteWarehousesResponse>
    {
        /// <summary>
        /// The array is kept as passed, with no checks for null, empty or repeated entries.
        /// </summary>
        public DeleteWarehousesRequest(WarehouseModel[] warehouseModels)
        {
            WarehouseModels = warehouseModels;
        }
        public WarehouseModel[] WarehouseModels { get; set; }
    }
}

namespace Common.Service.ServiceModel.Warehouse.Response
{
    [Serializable]
    public class DeleteWarehousesResponse : ResponseModel
    {
        /// <summary>
        /// The bool is handed to ResponseModel unchanged.
        /// </summary>
        public DeleteWarehousesResponse(bool res)
            : base(res)
        {
        }

        public DeleteWarehousesResponse(Exception ex, int code)
            : base(ex, code)
        { }
    }
}
