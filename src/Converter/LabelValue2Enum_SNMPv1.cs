/*
 * Binds a LabelValue to an SNMPV1Access enum in both directions. Convert parses the value text
 * into the enum and remembers the LabelValue in Origin. ConvertBack stores the enum name, as given
 * and not lowercased, into that remembered object and returns it, so each instance pairs with the
 * last value it converted.
 */
using System;
using System.Windows.Data;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.Asset.Converter;

namespace IXVEVO.SCCM.PolicyManagement.Converter
{
    [ValueConversion(typeof(LabelValue),typeof(SNMPV1Access))]
    public class LabelValue2Enum_SNMPv1 : NoneStaticConverterBase<LabelValue2Enum_SNMPv1>
    {
        public LabelValue Origin;
        public LabelValue2Enum_SNMPv1()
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
            Origin=lb;
            return Enum.Parse(typeof(SNMPV1Access), lb.value.ToString());
        }

        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any target type other than LabelValue gives null and leaves Origin unchanged.
            if (targetType != typeof(LabelValue))
            {
                return null;
            }
            Origin.value=value.ToString();
            return Origin;
        }
    }
}
