/*
 * Request and response pair for counting warehouses that match a WarehouseFilter; the request sits
 * in Warehouse.Request and IReturn names the count response.
 */
using System;
using Common.Model.Filter;
using Common.Service.ServiceHelper;
using Common.Service.ServiceModel.Warehouse.Response;
using ServiceStack;

namespace Common.Service.ServiceModel.Warehouse.Request
{
    /// <summary>
    /// Request for the number of warehouses that match a filter.
    /// </summary>
    [Serializable]
    public class GetWarehousesCountRequest : IReturn<GetWarehousesCountResponse>
    {
        public GetWarehousesCountRequest(WarehouseFilter filter)
        {
            Filter = filter;
        }
        public WarehouseFilter Filter { get; set; }
    }
}

namespace Common.Service.ServiceModel.Warehouse.Response
{
    [Serializable]
    public class GetWarehousesCountResponse : ResponseModel
    {
        /// <summary>
        /// A null count gives Count 0 and false for ResponseModel, while 2 gives Count 2 and true;
        /// a zero Count by itself cannot separate the two.
        /// </summary>
        public GetWarehousesCountResponse(int? count)
            : base(count.HasValue)
        {
            Count = count.GetValueOrDefault();
        }

        public GetWarehousesCountResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public int Count { get; set; }
    }
}
