/*
 * Turns a bool into Visible or Collapsed for a WPF binding and back again. The constructor flag
 * chooses whether true or false is the visible state.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Common.BindingConverter
{
    public class BindConvBoolToVisibility : IValueConverter
    {
        private bool _trueIsVisibible;

        public BindConvBoolToVisibility(bool trueIsVisible = true)
        {
            this._trueIsVisibible = trueIsVisible;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                bool boolValue = (bool)value;
                // When trueIsVisible is not set, the value is inverted before the check, so only the
                // resulting true gives Visible.
                if (!this._trueIsVisibible) boolValue = !boolValue;
                if (boolValue) return Visibility.Visible;
            }

            // Non-bool input, including null, and a false result after the optional inversion all
            // collapse the element. Hidden is never produced.
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Visibility)
            {
                Visibility visValue = (Visibility)value;
                switch (visValue)
                {
                    case Visibility.Visible:
                        {
                            // Visible maps back to whichever bool was chosen as the visible state.
                            return this._trueIsVisibible;
                        }

                    // Hidden, Collapsed, any other member, and (below) any non-Visibility input
                    // all map back to the bool that means hidden. ConvertBack therefore never
                    // returns null.
                    case Visibility.Hidden:
                    case Visibility.Collapsed:
                    default:
                        {
                            return !this._trueIsVisibible;
                        }
                }
            }
            return !this._trueIsVisibible;
        }
    }
}
