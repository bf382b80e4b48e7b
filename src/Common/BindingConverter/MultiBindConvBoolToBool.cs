/*
 * Merges several bound bools into one with AND or OR, optionally negating each before combining.
 * Non-bool entries are skipped. A null array, or one with no bools, gives null.
 */
using System;
using System.Windows.Data;

namespace Common.BindingConverter
{
    public class MultiBindConvBoolToBool : IMultiValueConverter
    {
        private bool _reverse;
        private bool _and;


        public MultiBindConvBoolToBool(bool reverse = false, bool and = false)
        {
            this._reverse = reverse;
            this._and = and;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool? result = null;

            if (values == null) return null;

            foreach (var value in values)
            {
                if (value is bool)
                {
                    bool boolValue = (bool)value;
                    if (this._reverse) boolValue = !boolValue;
                    // The first bool seeds the result and is then combined with itself, which
                    // leaves it unchanged.
                    if (result == null) result = boolValue;
                    // Example: reverse true, OR mode, values {true, false} become {false, true},
                    // giving true.
                    if (this._and)
                        result = boolValue && result.Value;
                    else
                        result = boolValue || result.Value;
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
