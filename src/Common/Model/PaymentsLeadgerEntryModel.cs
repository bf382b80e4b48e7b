/*
 * Serializable record holding one amount beside the base ID and selection flag.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class PaymentsLeadgerEntryModel : Models
    {
        public double Amount { get; set; }
    }
}
