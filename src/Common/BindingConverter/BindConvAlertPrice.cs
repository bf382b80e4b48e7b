/*
 * Picks a brush for a WPF binding: red when the value is a true bool, green for any other non-null
 * value, black for null. ConvertBack always returns null.
 */
using Common.Helper;
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace Common.BindingConverter
{
    public class BindConvAlertPrice : IValueConverter
    {
        public BindConvAlertPrice()
        {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                if (value is bool && (bool)value)
                {
                    return Brushes.Red;
                }
                else
                {
                    // This branch covers false and also any non-bool value, such as a number or
                    // string, so only null reaches black.
                    return Brushes.Green;
                }
            }

            return Brushes.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
