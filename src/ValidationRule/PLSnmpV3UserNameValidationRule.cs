/*
 * Checks the SNMP v3 user name. Its character count must sit within the inclusive
 * MinValue..MaxValue range of the PLSnmpV3UserName entry from DefaultValueLoader, and it must
 * contain no backslash.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Globalization;
using IXVEVO.SCCM.Asset.Validator;
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.Asset.Log;

namespace IXVEVO.SCCM.PolicyManagement.ValidationRule
{
    public class PLSnmpV3UserNameValidationRule : System.Windows.Controls.ValidationRule
    {
        static readonly string PolicyConfigurationKey = PolicyConfig.PolicyConfigurationKeyType.PLSnmpV3UserName.ToString();

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            // A non-string value fails immediately with the SnmpV3UserName message, which every
            // later failure also uses.
            if (!(value is string))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv3_SnmpV3UserName"));
            }

            var name = value as string;

            int minlen;
            // If either bound cannot be parsed, it is logged and TryParse leaves it at 0.
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MinValue, out minlen))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
            }
            
            int maxlen;
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MaxValue, out maxlen))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
            }
            // Surrounding spaces count toward the length. For example, bounds "1" and "32" reject
            // "" and accept " a ".
            if (minlen > name.Length || name.Length > maxlen)
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv3_SnmpV3UserName"));
            }
            // After the length test, a backslash is the one character that still makes the name
            // invalid.
            if (name.Contains(@"\"))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv3_SnmpV3UserName"));
            }
            return System.Windows.Controls.ValidationResult.ValidResult;
        }

    }
}
