/*
 * Serializable record holding a brand and a nullable price on top of the base ID.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class ItemBulkUpdateModel : Models
    {
        public string Brand { get; set; }

        public double? Price { get; set; }
    }
}
