using System;

namespace StandardHelper.Models
{
    /// <summary>
    /// One sold line of a receipt; Vat is a rate such as 0.22.
    /// </summary>
    [Serializable]
    public class SellRow
    {
        public double Quantity { get; set; }

        public string Description { get; set; }

        public double Price { get; set; }

        public double Vat { get; set; }

        public double? Discount { get; set; }
    }
}
