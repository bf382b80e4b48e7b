using System.Linq;

namespace Common.Helper.Extention
{
    public static class StringExtention
    {
        /// <summary>
        /// The first length characters, or the whole text when it is shorter.
        /// </summary>
        public static string Left(this string value, int length)
        {
            return value.Length <= length ? value : value.Substring(0, length);
        }

        /// <summary>
        /// The last length characters, or the whole text when it is shorter.
        /// </summary>
        public static string Right(this string value, int length)
        {
            return value.Length <= length ? value : value.Substring(value.Length - length);
        }

        /// <summary>
        /// Takes object so that a long converts too; where ServiceStack is also imported its
        /// ToInt(string) stays the closer match for text.
        /// </summary>
        public static int ToInt(this object value)
        {
            return System.Convert.ToInt32(value);
        }

        /// <summary>
        /// True for null, empty or white-space text.
        /// </summary>
        public static bool IsNullOrEmpties(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// True when the text is made of digits only.
        /// </summary>
        public static bool IsNumeric(this string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(char.IsDigit);
        }
    }
}
