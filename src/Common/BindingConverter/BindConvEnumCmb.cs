/*
 * Bridges a property and an integer-valued combo box. Convert hands the value to ToIntOrNull.
 * ConvertBack sends an int to ToEnum with the type given at construction, and turns anything else
 * into null.
 */
using System;
using System.Windows.Data;
using Common.Helper.Extention;

namespace Common.BindingConverter
{
    public class BindConvEnumCmb : IValueConverter
    {
        private Type _type;
        public BindConvEnumCmb(System.Type type)
        {
            this._type = type;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToIntOrNull();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A boxed value of another numeric type, such as long, is not an int here and yields
            // null.
            if (value is int)
            {
                int iValue = (int)value;
                return iValue.ToEnum(_type);
            }
            return null;
        }
    }
}
