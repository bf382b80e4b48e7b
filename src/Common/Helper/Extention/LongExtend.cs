/*
 * Extension conversions between longs and dates, time spans and hex text, where each long is a
 * count of 100-nanosecond ticks.
 */
namespace Common.Helper.Extention
{
    using System;

    public static class LongExtend
    {
        public static DateTime ToDateTime(this Int64 value)
        {
            return new DateTime(value);
        }

        public static TimeSpan ToTimeSpan(this Int64 value)
        {
            return new TimeSpan(value);
        }

        public static String ToHex(this Int64 value)
        {
            // Uppercase hex without a prefix: 255 gives "FF", and -1 gives "FFFFFFFFFFFFFFFF".
            return value.ToString("X");
        }

        public static Nullable<DateTime> ToDatetimeOrNull(this Nullable<long> value)
        {
            try
            {
                // Both null and a tick count outside the DateTime range give null.
                if (!value.HasValue) return null;
                return new DateTime(value.Value);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Nullable<Int64> ToLongOrNull(this object value)
        {
            try
            {
                // A DateTime gives its ticks; anything Convert.ToInt64 rejects, such as "abc",
                // gives null.
                if (value == null) return null;
                else if (value is DateTime)
                {
                    return ((DateTime)value).Ticks;
                }
                return Convert.ToInt64(value);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

}
