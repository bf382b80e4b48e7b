/*
 * Serializable record holding a number of points, as a double, on top of the base fields.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class PointFidelityLeadgerEntryModel : Models
    {
        public double Points { get; set; }
    }
}
