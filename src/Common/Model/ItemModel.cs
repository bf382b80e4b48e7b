/*
 * Serializable item record holding codes, a description, a brand, a price and minimum and current
 * stock. The department, supplier, PLU and price-change date are nullable, so an item can lack any
 * of them.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class ItemModel : Models
    {
        public string Code { get; set; }

        public string Barcode { get; set; }

        public string Description { get; set; }

        public string Brand { get; set; }

        public long? DepartmentID { get; set; }

        public long? SupplierID { get; set; }

        public int? Plu { get; set; }

        public double Price { get; set; }

        public DateTime? PriceChanged { get; set; }

        public double MinStock { get; set; }

        public double Stock { get; set; }
    }
}
