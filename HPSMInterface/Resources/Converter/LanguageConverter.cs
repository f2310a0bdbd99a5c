using System;
using System.Globalization;
using System.Windows.Data;

namespace IXVEVO.SCCM.HPSMInterface.Resources.Converter
{
    /// <summary>
    /// Turns a string id into its display text through MUIManager.
    /// </summary>
    public class LanguageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MUIManager.Instance.GetString(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
