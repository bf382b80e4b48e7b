/*
 * Formats a DateTime with the first entry of the format list, and parses edited text back through
 * numeric shortcuts and then exact parsing against every format. Errors are logged and give null.
 */
using Common.Helper;
using Common.Helper.Extention;
using ServiceStack;
using System;
using System.Globalization;

namespace Common.BindingConverter
{
    public class BindConvTextToDatetime : System.Windows.Data.IValueConverter
    {
        private string[] _datetimeFormat;

        public BindConvTextToDatetime(String[] datetimeFormat)
        {
            this._datetimeFormat = datetimeFormat;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // DateTime.MinValue and other year-1 values show as null, so an unset date
                // displays blank.
                if (value is DateTime && ((DateTime)value).Year > 1)
                {
                    return ((DateTime)value).ToString(_datetimeFormat[0]);
                }
                return null;
            }
            catch (Exception exc)
            {
                Logger.Error(exc);
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value is string)
                {

                    // Digit-only text of length 4, 6 or 8 is read as day-month,
                    // day-month-two-digit-year or day-month-four-digit-year. An impossible date
                    // throws, and the exception goes to the catch, giving null rather than trying
                    // the formats.
                    if (((string)value).IsNumeric())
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

                    // Short text gets the current year appended, so "25/03" becomes "25/03/" plus
                    // the year before parsing. Digit strings of other lengths, such as five
                    // digits, also take this path.
                    if (((string)value).Length <= 5) value = $@"{value}/{DateTime.Now.Year}";

                    DateTime result;
                    // Every format in the array is tried with invariant culture. Separators in the
                    // formats must match the text exactly, and a failed match gives null.
                    if (DateTime.TryParseExact((string)value, _datetimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                    {
                        return result;
                    }
                }
                return null;
            }
            catch (Exception exc)
            {
                Logger.Error(exc);
                return null;
            }
        }
    }
}
