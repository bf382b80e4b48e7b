/*
 * Displays a DateTime with the first configured format and parses text back only by exact matching
 * against all configured formats, with no shorthand input.
 */
using System;
using System.Globalization;

namespace Common.BindingConverter
{
    public class BindConvTextToDatetimeText :System.Windows.Data.IValueConverter
    {
        private string[] _datetimeFormat;

        public BindConvTextToDatetimeText(String[] datetimeFormat)
        {
            this._datetimeFormat = datetimeFormat;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Year-1 values, including default(DateTime), display as null. An empty format
                // array makes the indexer throw, which is logged and also gives null.
                if (value is DateTime && ((DateTime)value).Year > 1)
                {
                    return ((DateTime)value).ToString(_datetimeFormat[0]);
                }
                return null;
            }
            catch (Exception exc)
            {
                Helper.Logger.Error(exc);
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value is string)
                {
                    DateTime result;
                    // Exact parsing uses invariant culture, so the text must match one of the
                    // formats in full. Failure gives null.
                    if (DateTime.TryParseExact((string)value, _datetimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                    {
                        return result;
                    }
                }
                return null;
            }
            catch (Exception exc) 
            {
                Helper.Logger.Error(exc);
                return null;
            }
        }
      
    }
}
