/*
 * Shows a LabelValue's value as text and writes edited text back. Convert keeps the LabelValue in
 * Origin and returns its value's string, or an empty string for a null value. ConvertBack puts the
 * new text into that kept object and returns the same instance.
 */
using System;
using System.Windows.Data;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.Asset.Converter;

namespace IXVEVO.SCCM.PolicyManagement.Converter
{
    [ValueConversion(typeof(LabelValue), typeof(string))]
    public class LabelValue2String : NoneStaticConverterBase<LabelValue2String>
    {
        public LabelValue Origin;
        public LabelValue2String()
            : base()
        {

        }
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is LabelValue))
            {
                return null;
            }
            LabelValue lb = value as LabelValue;
            Origin = lb;
            if (lb.value == null)
            {
                return string.Empty;
            }
            return lb.value.ToString();
        }

        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(LabelValue))
            {
                return null;
            }
            // The edit goes into the object Convert last saw, so the bound data changes in place.
            Origin.value = value.ToString();
            return Origin;
        }
    }
}
