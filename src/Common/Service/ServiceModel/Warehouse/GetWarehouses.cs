/*
 * Request and response pair for listing warehouses by a WarehouseFilter; this request sits in the
 * Warehouse namespace itself, not Warehouse.Request, while the response sits in
 * Warehouse.Response.
 */
using System;
using Common.Model;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Warehouse.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Warehouse
{
    /// <summary>
    /// Request for the list of warehouses that match a filter.
    /// </summary>
    [Serializable]
    public class GetWarehousesRequest : IReturn<GetWarehousesResponse>
    {
        public GetWarehousesRequest(WarehouseFilter filter)
        {
            Filter = filter;
        }
        public WarehouseFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Warehouse.Response
{
    [Serializable]
    public class GetWarehousesResponse : ResponseModel
    {
        /// <summary>
        /// Any non-null array, empty included, gives true to ResponseModel; a null array gives
        /// false and leaves Warehouses null.
        /// </summary>
        public GetWarehousesResponse(WarehouseModel[] warehouses)
            : base(warehouses != null)
        {
            Warehouses = warehouses;
        }

        public GetWarehousesResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public WarehouseModel[] Warehouses { get; set; }
    }
}
