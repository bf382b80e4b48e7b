/*
 * Shows a value as display text through the shared message dictionary instance. The lookup uses
 * the simple name of the type given at construction and the value's string form. Null shows as an
 * empty string, and converting back gives null.
 */
using Common.MessageDictionary;
using System;

namespace Common.BindingConverter
{
    public class BindConvEnumToText : System.Windows.Data.IValueConverter
    {
        private Type _type;
        private MessageDictonaryManager _mdm;

        public BindConvEnumToText(Type type)
        {
            this._type = type;
            this._mdm = MessageDictonaryManager.Instance();
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return string.Empty;

            // Only Name is used, so two types with the same name in different namespaces share
            // entries.
            return _mdm.GetNameFromEnumValue(_type.Name, value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
