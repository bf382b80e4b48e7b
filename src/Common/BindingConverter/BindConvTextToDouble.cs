/*
 * Formats a double for display with the first format string, and parses edited text back with
 * double.TryParse. Non-double input to Convert gives null.
 */
using Common.Helper;
using System;
using System.Windows.Data;

namespace Common.BindingConverter
{
    public class BindConvTextToDouble : IValueConverter
    {
        private String[] _doubleFormat;

        public BindConvTextToDouble(String[] doubleFormat)
        {
            this._doubleFormat = doubleFormat;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is double)
            {
                double dValue = (double)value;
                // Only the first entry of the array is used. An empty array throws here, and
                // nothing in this method catches it.
                return dValue.ToString(_doubleFormat[0]);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string)
            {
                double dValue;
                // Parsing ignores the format array and uses the current culture, so thousands
                // separators and the decimal mark follow that culture.
                if (double.TryParse((string)value, out dValue))
                {
                    // Unparsable text gives null.
                    return dValue;
                }
            }

            return null;
        }
    }
}
