/*
 * Narrows a double to float, keeping only about seven significant digits.
 */
namespace Common.Helper.Extention
{
    public static class DoubleExt
    {
        public static float ToFloat (this double value)
        {
            return (float)value;
        }
    }
}
