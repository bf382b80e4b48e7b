/*
 * Leaves the value untouched for display. On the way back it turns purely numeric text of length
 * 4, 6 or 8 into a DateTime. Any other input is handed back unchanged, including text that fails
 * as a date.
 */
using Common.Helper;
using Common.Helper.Extention;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Common.BindingConverter
{
    public class BindConvTextToDateEval : IValueConverter
    {
        public BindConvTextToDateEval()
        {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Example: "2503" gives day 25, month 03 and the current year. "250324" adds a
                // two-digit year, widened by the current calendar's ToFourDigitYear window.
                // "25032024" carries the full year.
                if (value is string && ((string)value).IsNumeric())
                {
                    if (((string)value).Length == 4)
                    {
                        int year = DateTime.Now.Year;
                        return new DateTime(year, ((string)value).Right(2).ToInt(), ((string)value).Left(2).ToInt());
                    }
                    else if (((string)value).Length == 6)
                    {
                        return new DateTime(CultureInfo.CurrentCulture.Calendar.ToFourDigitYear(((string)value).Right(2).ToInt()), ((string)value).Substring(2, 2).ToInt(), ((string)value).Left(2).ToInt());
                    }
                    else if (((string)value).Length == 8)
                    {
                        return new DateTime(((string)value).Right(4).ToInt(), ((string)value).Substring(2, 2).ToInt(), ((string)value).Left(2).ToInt());
                    }
                }
            }
            catch (Exception) { }

            return value;
        }
    }
}
