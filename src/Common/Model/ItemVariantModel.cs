/*
 * Serializable record of a variant's stock, tied to its item by ItemID.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class ItemVariantModel : Models
    {
        public long ItemID { get; set; }

        public double Stock { get; set; }
    }
}
