/*
 * Request and response pair for creating or saving one warehouse: the request, in
 * Warehouse.Request, wraps a WarehouseModel, and the response, in Warehouse.Response, carries a
 * WarehouseModel back.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Warehouse.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Warehouse.Request
{
    /// <summary>
    /// Request that carries one warehouse to be created or saved.
    /// </summary>
    [Serializable]
    public class AddOrUpdateWarehouseRequest : IReturn<AddOrUpdateWarehouseResponse>
    {
        public AddOrUpdateWarehouseRequest(WarehouseModel warehouseModel)
        {
            WarehouseModel = warehouseModel;
        }
        public WarehouseModel WarehouseModel { get; set; }
    }
}

namespace Common.Service.ServiceModel.Warehouse.Response
{
    [Serializable]
    public class AddOrUpdateWarehouseResponse : ResponseModel
    {
        /// <summary>
        /// ResponseModel gets true only for a non-null model; null gives false and leaves
        /// WarehouseModel null.
        /// </summary>
        public AddOrUpdateWarehouseResponse(WarehouseModel warehouseModel)
            : base(warehouseModel != null)
        {
            WarehouseModel = warehouseModel;
        }

        /// <summary>
        /// On the error path, the exception and its code go to ResponseModel and WarehouseModel
        /// stays null.
        /// </summary>
        public AddOrUpdateWarehouseResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public WarehouseModel WarehouseModel { get; set; }
    }
}
