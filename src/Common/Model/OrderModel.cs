/*
 * Serializable record linking one supplier and one warehouse to an array of document lines.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class OrderModel : Models
    {
        public long SupplierID { get; set; }

        public long WarehouseID { get; set; }

        public DocumentLinesModel[] Lines { get; set; }
    }
}
