/*
 * Serializable record of an amount with a nullable PaidOn date.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class RatesModel : Models
    {
        public double Amount { get; set; }

        public DateTime? PaidOn { get; set; }
    }
}
