/*
 * Filter for items whose three Discriminating flags must be given when it is built, as it has no
 * parameterless constructor; WithPricingInfo starts false and ItemsState starts at Disabled, its
 * zero value.
 */
using System;
using Common.Enum;

namespace Common.Model.Filter
{
    [Serializable]
    public class ItemsFilter : PagedFilter
    {
        public ItemsFilter(bool discriminatingInternalUse, bool discriminatingPersonalUse, bool discriminatingExhaleType)
        {
            DiscriminatingInternalUse = discriminatingInternalUse;
            DiscriminatingPersonalUse = discriminatingPersonalUse;
            DiscriminatingExhaleType = discriminatingExhaleType;
        }

        public bool DiscriminatingInternalUse { get; set; }

        public bool DiscriminatingPersonalUse { get; set; }

        public bool DiscriminatingExhaleType { get; set; }

        public bool WithPricingInfo { get; set; }

        public ItemsState ItemsState { get; set; }
    }
}
