/*
 * Checks the SNMP v1/v2 read community name by length and content. Its length must lie within the
 * inclusive MinValue..MaxValue range of the PLGetCommunityName entry from DefaultValueLoader, and
 * it must not contain a backslash.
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
    public class PLGetCommunityNameValidationRule : System.Windows.Controls.ValidationRule
    {
        static readonly string PolicyConfigurationKey = PolicyConfig.PolicyConfigurationKeyType.PLGetCommunityName.ToString();

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            // A non-string value is rejected at once; every failure in this rule shares the
            // ReadCommunityName message.
            if (!(value is string))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv1/v2_ReadCommunityName"));
            }

            var name = value as string;

            int minlen;
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MinValue, out minlen))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
            }
            
            int maxlen;
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MaxValue, out maxlen))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
            }   
            // Length counts every character, spaces included, and nothing is trimmed. For example,
            // bounds "1" and "32" accept "ab c" (length 4) and reject an empty string.
            if (minlen > name.Length || maxlen < name.Length)
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv1/v2_ReadCommunityName"));
            }
            // The backslash is the only character this rule forbids; no pattern check follows.
            if (name.Contains(@"\"))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv1/v2_ReadCommunityName"));
            }
            return System.Windows.Controls.ValidationResult.ValidResult;
        }

    }
}
