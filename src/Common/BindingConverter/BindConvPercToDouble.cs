using Common.Helper;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Common.BindingConverter
{
    /// <summary>
    /// Displays a double as a percentage string and parses edited text back into a fraction.
    /// Non-double input to Convert, and text that fails to parse, give null.
    /// </summary>
    public class BindConvPercToDouble : IValueConverter
    {
        public BindConvPercToDouble()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                double dValue = (double)value;
                // The "P" format multiplies by 100 and uses the current thread culture rather than
                // the culture argument, so 0.25 shows as 25% with two decimals and a
                // culture-dependent symbol and spacing.
                return dValue.ToString("P");
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string)
            {
                string sPerc = (string)value;
                sPerc = sPerc.Replace("%", "");

                double dPerc;
                if (double.TryParse(sPerc, out dPerc))
                {
                    // Example: "37.8%" becomes "37.8", parses to 37.8, and 0.378 rounds to 0.38.
                    // Anything finer than a whole percent is lost.
                    return Math.Round(dPerc / 100, 2);
                }
            }

            return null;
        }
    }
}
