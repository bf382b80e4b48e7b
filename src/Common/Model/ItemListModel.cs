/*
 * Serializable named list of item IDs with an optional price group ID.
 */
using System;

namespace Common.Model
{
    [Serializable]
    public class ItemListModel : Models
    {
        public string Name { get; set; }

        public long? PriceGroupID { get; set; }

        public long[] ItemIDs { get; set; }
    }
}
