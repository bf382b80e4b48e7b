/*
 * Shows the value unchanged. Whatever the user entered is passed to the Evaluate extension, and
 * its result becomes the source value.
 */
using Common.Helper;
using Common.Helper.Extention;
using System;
using System.Windows.Data;

namespace Common.BindingConverter
{
    public class BindConvTextToDoubleEval : IValueConverter
    {
        public BindConvTextToDoubleEval()
        {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.Evaluate();
        }
    }
}
