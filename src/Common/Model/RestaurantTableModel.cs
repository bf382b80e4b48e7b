/*
 * Serializable table record with a name, a seat count, an optional hall and group, and a temporary
 * flag.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class RestaurantTableModel : Models
    {
        public long? HallID { get; set; }

        public string Name { get; set; }

        public int Seats { get; set; }

        public bool Temporary { get; set; }

        public long? GroupID { get; set; }
    }
}
