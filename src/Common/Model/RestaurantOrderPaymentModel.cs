/*
 * Serializable record of an amount tied to an order by OrderID.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class RestaurantOrderPaymentModel : Models
    {
        public long OrderID { get; set; }

        public double Amount { get; set; }
    }
}
