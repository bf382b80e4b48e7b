using System.Linq;

namespace Common.Helper.Extention
{
    public static class ArrayExtention
    {
        /// <summary>
        /// isExact matches the runtime type only, excluding subclasses, and a null element throws
        /// in that mode. Returns whether a match was found; without one outObject is default(T).
        /// </summary>
        public static bool TryGetObject<T>(this object[] objects, out T outObject, bool isExact = false)
        {
            object found;
            if (isExact)
            {
                found = objects.FirstOrDefault(m => m.GetType() == typeof(T));
            }
            else
            {
                found = objects.FirstOrDefault(m => m is T);
            }

            outObject = found == null ? default(T) : (T)found;
            return found != null;
        }
    }
}
