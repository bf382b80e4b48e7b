using System;
using Common.Enum;

namespace Common.Model
{
    [Serializable]
    public class NumerationsModel : Models
    {
        public NumerationType Type { get; set; }

        public bool Default { get; set; }

        public string Prefix { get; set; }

        public long CurrentNumber { get; set; }

        public int NumberLength { get; set; }

        /// <summary>
        /// The code this numeration hands out: the prefix followed by the current number, padded
        /// with leading zeros to NumberLength digits (a longer number is kept whole).
        /// </summary>
        public string GetNumerationCode()
        {
            return Prefix + CurrentNumber.ToString().PadLeft(NumberLength, '0');
        }
    }
}
