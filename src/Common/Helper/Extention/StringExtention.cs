using System.Data;
using System.Globalization;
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
        /// The number the text holds, or null when it holds none.
        /// </summary>
        public static int? ToIntOrNull(this string value)
        {
            return int.TryParse(value, out int result) ? result : (int?)null;
        }

        /// <summary>
        /// Works out arithmetic text such as "2*3,5" (comma or point as decimal mark) as a double;
        /// anything else is given back as it is.
        /// </summary>
        public static object Evaluate(this object value)
        {
            if (!(value is string text) || string.IsNullOrWhiteSpace(text))
                return value;
            return System.Convert.ToDouble(new DataTable().Compute(text.Replace(',', '.'), null), CultureInfo.InvariantCulture);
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
