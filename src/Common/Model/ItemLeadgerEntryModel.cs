/*
 * Serializable record of a quantity for one item in one warehouse, where the variant ID may be
 * null.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class ItemLeadgerEntryModel : Models
    {
        public long ItemID { get; set; }

        public long? VariantID { get; set; }

        public long WarehouseID { get; set; }

        public double Quantity { get; set; }
    }
}
