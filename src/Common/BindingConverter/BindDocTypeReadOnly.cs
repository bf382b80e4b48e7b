using Common.Enum;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Common.BindingConverter
{
    /// <summary>
    /// Produces a read-only flag for a document line: false when its line type is among those
    /// passed to the constructor, true otherwise.
    /// </summary>
    public class BindDocTypeReadOnly : IValueConverter
    {
        DocumentLineType[] _enabledLineType;

        public BindDocTypeReadOnly(params DocumentLineType[] enabledLineType)
        {
            // With no types passed, every line is read-only.
            this._enabledLineType = enabledLineType;
        }


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing null or a value of another type throws, so the binding must supply a
            // DocumentLineType.
            var lineType = (DocumentLineType)value;
            if (this._enabledLineType.Contains(lineType))
            {
                return false;
            }
       
            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
