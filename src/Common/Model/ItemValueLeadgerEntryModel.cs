/*
 * Serializable record pairing a quantity with an amount for one item in one warehouse, with no
 * variant.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class ItemValueLeadgerEntryModel : Models
    {
        public long ItemID { get; set; }

        public long WarehouseID { get; set; }

        public double Quantity { get; set; }

        public double Amount { get; set; }
    }
}
