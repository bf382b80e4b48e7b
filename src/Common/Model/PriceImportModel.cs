/*
 * Serializable row of an item code, a price group ID and a price.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class PriceImportModel : Models
    {
        public string Code { get; set; }

        public long PriceGroupID { get; set; }

        public double Price { get; set; }
    }
}
