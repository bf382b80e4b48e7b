/*
 * Merges bound bools with AND or OR into one Visibility. Here reverse defaults to true and negates
 * the combined result, not each input.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Common.BindingConverter
{
    public class MultiBindConvBoolToVisibility : IMultiValueConverter
    {
        private bool _and;
        private bool _reverse;

        public MultiBindConvBoolToVisibility(bool reverse = true, bool and = false)
        {
            this._reverse = reverse;
            this._and = and;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool? result = null;

            // A null array returns null rather than a Visibility.
            if (values == null) return null;

            foreach (var value in values)
            {
                if (value is bool)
                {
                    bool boolValue = (bool)value;

                    if (result == null) result = boolValue;
                    if (this._and)
                        result = boolValue && result.Value;
                    else
                        result = boolValue || result.Value;
                }
            }

            // With no bool inputs the result stays null. Negating it leaves it null, which then
            // collapses.
            if (this._reverse)
            {
                result = !result;
            }

            // Example with defaults: {false, false} gives false under OR, reversal makes it true,
            // so Visible.
            if (result == true)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
