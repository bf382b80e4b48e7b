/*
 * Serializable record of an amount and a flag telling whether it is confirmed.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class PaymentsModel : Models
    {
        public double Amount { get; set; }

        public bool Confirmed { get; set; }
    }
}
