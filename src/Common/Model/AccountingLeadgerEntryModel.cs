/*
 * A serializable model adding only an Amount, held as a double.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class AccountingLeadgerEntryModel : Models
    {
        public double Amount { get; set; }
    }
}
