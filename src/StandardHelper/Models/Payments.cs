using System;
using System.Collections.Generic;

namespace StandardHelper.Models
{
    /// <summary>
    /// How a receipt was paid: Arr is the rounding (positive a discount, negative a surcharge),
    /// PosPayment the lines the card terminal printed.
    /// </summary>
    [Serializable]
    public class Payments
    {
        public double Arr { get; set; }

        public double Total { get; set; }

        public double TotalCash { get; set; }

        public double TotalCard { get; set; }

        public double TotalTicket { get; set; }

        public IEnumerable<string> PosPayment { get; set; }
    }
}
