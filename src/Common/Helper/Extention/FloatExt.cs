/*
 * Widens a float to double, then rounds, so 0.1f with 2 decimals gives 0.1.
 */
using System;

namespace Common.Helper.Extention
{
    public static class FloatExt
    {
        public static double ToDouble (this float value, int decimalPos)
        {
            return Math.Round((double)value, decimalPos);
        }
    }
}
