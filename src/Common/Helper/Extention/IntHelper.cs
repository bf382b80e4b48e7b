/*
 * Unboxes an object to int?, giving null for null; a boxed long or string throws
 * InvalidCastException.
 */
namespace Common.Helper.Extention
{
    public static class IntHelper
    {
        public static int? ToIntOrNull(this object value)
        {
            if (value == null)
                return null;
            return (int)value;
        }
    }
}
