/*
 * Checks a password's length against the PLAdminMinPasswordLength entry, the same key the
 * min-length rule uses, here bounding the characters of the password itself. The rule also rejects
 * a backslash and blank or all-whitespace text. Each failure returns the Admin(EWS)Password
 * message.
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
    public class PLUnifiedPasswordValidationRule : System.Windows.Controls.ValidationRule
    {
        static readonly string PolicyConfigurationKey = PolicyConfig.PolicyConfigurationKeyType.PLAdminMinPasswordLength.ToString();

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            if (!(value is string))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_Admin(EWS)Password"));
            }

            var pwd = value as string;

            int minPwdLen;
            // An unparsable bound is logged, and TryParse leaves it at 0.
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MinValue, out minPwdLen))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
            }
            int maxPwdLen;
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MaxValue, out maxPwdLen))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
            }
            // Both bounds are inclusive. For example, with bounds "8" and "16", a 7-character
            // password fails and an 8-character one passes this test.
            if (minPwdLen > pwd.Length || maxPwdLen < pwd.Length)
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_Admin(EWS)Password"));
            }
            if (pwd.Contains(@"\"))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_Admin(EWS)Password"));
            }
            // This runs after the length test. With bounds "0" and "16", "   " passes the length
            // test and is rejected only here; an empty string reaches this point only when
            // MinValue is 0 or below.
            if (string.IsNullOrWhiteSpace(pwd))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_Admin(EWS)Password"));
            }
            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    
    }
}
