/*
 * Serializable row giving a count and a total for one date.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class StatisticModel : Models
    {
        public DateTime Date { get; set; }

        public int Count { get; set; }

        public double Total { get; set; }
    }
}
