/*
 * Converts a LabelValue to an SNMPV3EcryAlgorithm enum for binding, and back. Convert parses the
 * label's value text into the enum and keeps the LabelValue in Origin. ConvertBack writes the
 * chosen enum name, lowercased, into that kept object and returns it. Convert must therefore run
 * on this instance before ConvertBack.
 */
using System;
using System.Windows.Data;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.Asset.Converter;

namespace IXVEVO.SCCM.PolicyManagement.Converter
{
    [ValueConversion(typeof(LabelValue),typeof(SNMPV3EcryAlgorithm))]
    public class LabelValue2Enum_EncryptionAlgorithms : NoneStaticConverterBase<LabelValue2Enum_EncryptionAlgorithms>
    {
        public LabelValue Origin;
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is LabelValue))
            {
                return null;
            }
            LabelValue lb = value as LabelValue;
            Origin = lb;
            // Enum.Parse throws when the text names no enum member.
            return Enum.Parse(typeof(SNMPV3EcryAlgorithm), lb.value.ToString());
        }

        public override object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(LabelValue))
            {
                return null;
            }
            Origin.value = value.ToString().ToLower();
            return Origin;
        }
    }
}
