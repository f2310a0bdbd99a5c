using System;
using System.Globalization;
using System.Windows.Data;

namespace IXVEVO.SCCM.Asset.Converter
{
    /// <summary>
    /// Shows an enum value as a switch: on when it is the member named by ConverterParameter.
    /// Back, on gives that member and off the enum's first member (value 0).
    /// </summary>
    [ValueConversion(typeof(Enum), typeof(bool))]
    public class EnumToBooleanConverter : NoneStaticConverterBase<EnumToBooleanConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Enum) || parameter == null)
            {
                return false;
            }
            return string.Equals(value.ToString(), parameter.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value)
            {
                return Enum.Parse(targetType, parameter.ToString(), true);
            }
            return Enum.ToObject(targetType, 0);
        }
    }
}
