/*
 * Converts between enum type T and its numeric value for WPF bindings: both directions parse the
 * incoming value's text as a member of T, and only Convert returns the result as an int.
 */
using System;
using System.Windows.Data;

namespace Common.Enum
{
    public class EnumConverterBinding<T> : IValueConverter
    {
        public object Convert(object value,
                       Type targetType,
                       object parameter,
                       System.Globalization.CultureInfo culture)
        {
            // Enum.Parse accepts a member name or a numeric string and matches names
            // case-sensitively.
            return (int)System.Enum.Parse(typeof(T), value.ToString());
        }

        public object ConvertBack(object value,
                           Type targetType,
                           object parameter,
                           System.Globalization.CultureInfo culture)
        {
            return System.Enum.Parse(typeof(T), value.ToString());
        }
    }
}
