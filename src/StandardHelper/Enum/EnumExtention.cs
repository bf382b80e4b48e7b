using System;
using System.Linq;

namespace StandardHelper.Enum
{
    public static class EnumExtention
    {
        /// <summary>
        /// The attribute of type T on the enum member, or null when the member has none.
        /// </summary>
        public static T GetAttribute<T>(this System.Enum value) where T : Attribute
        {
            return value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(T), false).OfType<T>().FirstOrDefault();
        }
    }
}
