/*
 * Binds a LabelValue to a bool, such as a check box state. Convert remembers the LabelValue in
 * Origin and parses its value. ConvertBack writes the bool back into that object as lowercase
 * text.
 */
using System;
using System.Windows.Data;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.Asset.Converter;

namespace IXVEVO.SCCM.PolicyManagement.Converter
{
     [ValueConversion(typeof(LabelValue), typeof(bool))]
    public class LabelValue2bool : NoneStaticConverterBase<LabelValue2bool>
    {
        public LabelValue Origin;
        public LabelValue2bool()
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
            bool b;
            // Only "true" or "false", in any letter case, parse; any other text or a null value
            // gives null, an unknown state.
            if (bool.TryParse(System.Convert.ToString(lb.value), out b))
                return b;
            return null;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A target other than LabelValue returns null and writes nothing.
            if (targetType != typeof(LabelValue))
            {
                return null;
            }
            // bool.ToString gives True or False, so lowercasing stores true or false, which
            // Convert parses again.
            Origin.value = value.ToString().ToLower();
            return Origin;
        }
    }
}
