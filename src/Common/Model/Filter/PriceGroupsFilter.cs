/*
 * Only the description is required; for example new PriceGroupsFilter("x") leaves ID null and both
 * Only flags false.
 */
using System;

namespace Common.Model.Filter
{
    [Serializable]
    public class PriceGroupsFilter : PagedFilter
    {
        public PriceGroupsFilter(string description, long? id = null, bool onlyDefault = false, bool onlyEnabled = false)
        {
            Description = description;
            ID = id;
            OnlyDefault = onlyDefault;
            OnlyEnabled = onlyEnabled;
        }

        public string Description { get; set; }

        public long? ID { get; set; }

        public bool OnlyDefault { get; set; }

        public bool OnlyEnabled { get; set; }
    }
}
