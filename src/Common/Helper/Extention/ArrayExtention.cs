using System.Linq;

namespace Common.Helper.Extention
{
    public static class ArrayExtention
    {
        /// <summary>
        /// isExact matches the runtime type only, excluding subclasses, and a null element throws
        /// in that mode. Returns whether a match was found.
        /// </summary>
        public static bool TryGetObject<T>(this object[] objects, out T outObject, bool isExact = false)
        {
            if (isExact)
            {
                outObject = (T)objects.FirstOrDefault(m => m.GetType() == typeof(T));
            }
            else
            {
                outObject = (T)objects.FirstOrDefault(m => m is T);
            }

            return outObject != null;
        }
    }
}
