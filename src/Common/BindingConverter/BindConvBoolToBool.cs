/*
 * Passes a bool through a binding in both directions, negating it when the converter was built
 * with reverse set. Negation undoes itself, so Convert and ConvertBack run the same step. Non-bool
 * input, including null, gives null.
 */
using System;
using System.Windows.Data;

namespace Common.BindingConverter
{
    public class BindConvBoolToBool : IValueConverter
    {
        private bool _reverse;


        public BindConvBoolToBool(bool reverse = false)
        {
            this._reverse = reverse;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                bool boolValue = (bool)value;
                // Example: with reverse true, a source false shows as true, and ConvertBack of
                // that true returns false again.
                if (this._reverse) boolValue = !boolValue;
                return boolValue;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                bool boolValue = (bool)value;
                if (this._reverse) boolValue = !boolValue;
                return boolValue;
            }
            return null;
        }
    }
}
