/*
 * Reads a LabelValue as an int when its ValueType says int.
 */
using System;
using System.Windows.Data;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.Asset.Converter;

namespace IXVEVO.SCCM.PolicyManagement.Converter
{
    [ValueConversion(typeof(LabelValue), typeof(int))]
    public class LabelValue2Int : NoneStaticConverterBase<LabelValue2Int>
    {
        public LabelValue2Int() : base() { }
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is LabelValue))
            {
                return null;
            }
            LabelValue lb = value as LabelValue;
            // The type check ignores case, so Int or INT pass, while any other type gives null.
            if (lb.ValueType.ToLower() != "int")
            {
                return null;
            }

            // int.Parse throws if the value text is not a whole number, for example 3.5.
            return int.Parse(lb.value.ToString());
        }

        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
