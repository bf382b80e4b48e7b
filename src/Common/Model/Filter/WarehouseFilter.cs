/*
 * Filter for warehouses; both OnlyEnabled and OnlyMain must be given when it is built.
 */
using System;

namespace Common.Model.Filter
{
    [Serializable]
    public class WarehouseFilter : PagedFilter
    {
        public WarehouseFilter(bool onlyEnabled, bool onlyMain)
        {
            OnlyEnabled = onlyEnabled;
            OnlyMain = onlyMain;
        }

        public bool OnlyEnabled { get; set; }

        public bool OnlyMain { get; set; }
    }
}
