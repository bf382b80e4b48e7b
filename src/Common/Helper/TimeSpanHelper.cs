/*
 * Converts between nullable TimeSpan and nullable tick counts, passing null through unchanged in
 * both directions; one tick is 100 nanoseconds.
 */
using System;

namespace Common.Helper
{
    public static class TimeSpanHelper
    {
        public static Nullable<Int64> ToTicks(this TimeSpan? me)
        {
            if (!me.HasValue) return null;
            return me.Value.Ticks;
        }

        public static Nullable<TimeSpan> ToTimeSpan(this Int64? me)
        {
            if (!me.HasValue) return null;
            return new TimeSpan(me.Value);
        }
    }
}
