/*
 * Serializable pair of a count and a total on top of the base fields.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class SummaryModel : Models
    {
        public int Count { get; set; }

        public double Total { get; set; }
    }
}
