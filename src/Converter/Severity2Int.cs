/*
 * Converts SeverityType to an int level and back: High is 2, Media is 1 and anything else is 0.
 * Values of the wrong type give null in either direction.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using IXVEVO.SCCM.HPSMInterface.ENUM;


namespace IXVEVO.SCCM.PolicyManagement.Converter
{
    public class Severity2Int : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is SeverityType))
                return null;
            switch ((SeverityType)value)
            {
                case SeverityType.High:
                    return 2;
                case SeverityType.Media:
                    return 1;
                // Any other member, Low included, falls to 0.
                default:
                    return 0;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is int))
                return null;
            switch ((int)value)
            {
                case 1:
                    return SeverityType.Media;
                case 2:
                    return SeverityType.High;
                // Every int other than 1 and 2, for example 0, -1 or 5, gives Low, so 0
                // round-trips to Low.
                default:
                    return SeverityType.Low;
            }
        }

        #endregion
    }
}
