/*
 * Extension methods that turn an int into an enum value through EnumsNET, into a TimeSpan or
 * DateTime measured in ticks, or into an uppercase hex string.
 */
using System;

namespace Common.Helper.Extention
{
    public static class IntExtender
    {
        public static T ToEnum<T>(this int value) where T : struct, IConvertible
        {
            return (T)EnumsNET.Enums.ToObject(typeof(T), value);
        }

        public static T ToEnum<T>(this int? value) where T : struct, IConvertible
        {
            return (T)EnumsNET.Enums.ToObject(typeof(T), value);
        }

        public static T? ToEnumOrNull<T>(this int? value) where T : struct, IConvertible
        {
            if (value == null)
                return null;

            return (T)EnumsNET.Enums.ToObject(typeof(T), value);
        }


        public static object ToEnum(this int value, Type type)
        {
            return EnumsNET.Enums.ToObject(type, value);
        }

        public static TimeSpan ToTimeSpan(this int value)
        {
            // The int counts 100-nanosecond ticks, so 10000000 is one second.
            return new TimeSpan(value);
        }

        public static DateTime ToDateTime(this int value)
        {
            // Counts ticks from DateTime.MinValue; even int.MaxValue reaches only about 214.7
            // seconds past it.
            return new DateTime(value);
        }

        public static string ToHex(this int value)
        {
            // No padding, and two's complement for negatives: 255 gives FF and -1 gives FFFFFFFF.
            return value.ToString("X");
        }
    }


}
