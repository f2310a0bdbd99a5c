/*
 * Validates the admin reset-attempts text. It must be a string that parses as an Int32, lies
 * inside the inclusive MinValue..MaxValue range of the PLAdminResetAttempts entry in
 * DefaultValueLoader, and matches InputLimitation.NumberOnlyRegx. Every failure reports the
 * ResetAttempts(seconds) message.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using IXVEVO.SCCM.Asset.Validator;
using System.Text.RegularExpressions;
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.Asset.Log;

namespace IXVEVO.SCCM.PolicyManagement.ValidationRule
{
    public class PLAdminResetAttemptsValidationRule : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// The entry for this key is looked up in the loader on every Validate call; it is not
        /// cached here.
        /// </summary>
        static readonly string PolicyConfigurationKey = PolicyConfig.PolicyConfigurationKeyType.PLAdminResetAttempts.ToString();

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            if (!(value is string))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_ResetAttempts(seconds)"));
            }

            var numstr = value as string;

            int min;
            // An unreadable MinValue or MaxValue is only logged; TryParse leaves that bound at 0.
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MinValue, out min))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
            }
            int max;
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MaxValue, out max))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
            }
            int num;
            if(!Int32.TryParse(numstr, out num))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_ResetAttempts(seconds)"));
            }     
            // With bounds "0" and "300", the input "300" passes and "301" fails. An input such as
            // "abc" never gets here, because it already failed to parse.
            if (min > num || num > max)
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_ResetAttempts(seconds)"));
            }
            // The raw string is matched against the pattern only after it has parsed and passed
            // the range test.
            if (!Regex.IsMatch(numstr, InputLimitation.NumberOnlyRegx))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_ResetAttempts(seconds)"));
            }
            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }
}
