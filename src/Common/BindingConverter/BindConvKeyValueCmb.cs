/*
 * Converts between a bound value and the integer a combo box works with. Convert goes through
 * ToIntOrNull. In ConvertBack, only an int is turned back with ToEnum against the stored type; any
 * other input gives null.
 */
using System;
using System.Windows.Data;
using Common.Helper.Extention;

namespace Common.BindingConverter
{
    public class BindConvKeyValueCmb : IValueConverter
    {
        private Type _type;
        public BindConvKeyValueCmb(System.Type type)
        {
            this._type = type;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToIntOrNull();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is int)
            {
                int iValue = (int)value;
                return iValue.ToEnum(_type);
            }
            return null;
        }
    }
}
