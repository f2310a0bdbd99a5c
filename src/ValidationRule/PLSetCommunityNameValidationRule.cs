/*
 * Checks the SNMP v1/v2 read/write community name. The string's length must fall within the
 * inclusive bounds of the PLSetCommunityName entry in DefaultValueLoader, and the string may not
 * contain a backslash.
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
    public class PLSetCommunityNameValidationRule : System.Windows.Controls.ValidationRule
    {
        static readonly string PolicyConfigurationKey = PolicyConfig.PolicyConfigurationKeyType.PLSetCommunityName.ToString();

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            // Every rejection here, including one for a non-string value, carries the
            // ReadWriteCommunityName message.
            if (!(value is string))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv1/v2_ReadWriteCommunityName"));
            }

            var name = value as string;

            int minlen;
            // A bound that does not parse is logged, and TryParse leaves it at 0; an unreadable
            // MaxValue then admits only the empty string.
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MinValue, out minlen))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
            }
            
            int maxlen;
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MaxValue, out maxlen))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
            }
            // The length is taken as given, with no trimming. For example, bounds "1" and "32"
            // reject a 33-character name and accept a single space.
            if (minlen > name.Length || maxlen < name.Length)
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv1/v2_ReadWriteCommunityName"));
            }
            // A backslash anywhere in the name fails the rule, even when the length is in range.
            if (name.Contains(@"\"))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv1/v2_ReadWriteCommunityName"));
            }
            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }
}
