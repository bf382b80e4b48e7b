/*
 * Defines a request built from supplier and warehouse IDs, two load switches and an optional
 * department ID. The response returns one proposed OrderModel, or an exception and code.
 */
using System;
using Common.Model;
using Common.Service.ServiceHelper;
using ServiceStack;

namespace Common.Service.ServiceModel.Orders
{
    /// <summary>
    /// Request for a proposed order to a supplier for a warehouse, optionally of one department only.
    /// </summary>
    [Serializable]
    public class GetPreOrderRequest : IReturn<GetPreOrderResponse>
    {
        /// <summary>
        /// Copies all five arguments unchanged, with no validation. Supplier and warehouse are
        /// required by the signature; the department may be null.
        /// </summary>
        public GetPreOrderRequest(long supplierId, long warehouseId, bool loadPromo, bool loadMrp, long? departmentId)
        {
            SupplierID = supplierId;
            WarehouseID = warehouseId;
            LoadPromo = loadPromo;
            LoadMrp = loadMrp;
            DepartmentID = departmentId;
        }
        public long SupplierID { get; set; }
        public long WarehouseID { get; set; }
        public bool LoadPromo { get; set; }
        public bool LoadMrp { get; set; }
        /// <summary>
        /// Null leaves the department unset, while a value narrows the request to that department.
        /// </summary>
        public long? DepartmentID { get; set; }
    }


    [Serializable]
    public class GetPreOrderResponse : ResponseModel
    {
        /// <summary>
        /// A null model sets the success flag false and leaves OrderModel null.
        /// </summary>
        public GetPreOrderResponse(OrderModel currModel)
            : base(currModel != null)
        {
            OrderModel = currModel;
        }

        public GetPreOrderResponse(Exception ex, int code)
            : base(ex, code)
        { }

        public OrderModel OrderModel { get; set; }
    }
}
