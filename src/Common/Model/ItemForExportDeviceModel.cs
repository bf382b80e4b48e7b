/*
 * Serializable flat record of barcode, description, quantity and price; none of its numbers are
 * nullable.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class ItemForExportDeviceModel : Models
    {
        public string Barcode { get; set; }

        public string Description { get; set; }

        public double Quantity { get; set; }

        public double Price { get; set; }
    }
}
