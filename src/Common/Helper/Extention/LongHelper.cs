/*
 * Converts any value to a long and returns null for null or for any value Convert.ToInt64 rejects,
 * such as a DateTime or "abc".
 */
using System;

namespace Common.Helper.Extention
{
    public static class LongHelper
    {
        public static Nullable<Int64> ToLongOrNull(object value)
        {
            try
            {
                if (value == null) return null;
                return Convert.ToInt64(value);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
