/*
 * Validates the admin maximum-attempts text. It must be a string that parses as an Int32, falls
 * inside the inclusive range given by the PLAdminMaximumAttempts entry of DefaultValueLoader, and
 * matches InputLimitation.NumberOnlyRegx. The bounds are read again on each call.
 */
using System;
using System.Windows.Controls;
using System.Globalization;
using System.Text.RegularExpressions;
using IXVEVO.SCCM.Asset.Validator;
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.Asset.Log;

namespace IXVEVO.SCCM.PolicyManagement.ValidationRule
{
    public class PLAdminMaximumAttemptsValidationRule : System.Windows.Controls.ValidationRule
    {
        static readonly string PolicyConfigurationKey = PolicyConfig.PolicyConfigurationKeyType.PLAdminMaximumAttempts.ToString();

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            if (!(value is string))
            {
                // A non-string value gets the "_Empty" message; every later failure uses the plain
                // MaximumAttempts message.
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_MaximumAttempts_Empty"));
            }

            var numStr = value as string;

            int min;
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MinValue, out min))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
            }
            int max;
            // If MaxValue cannot be parsed, it is logged and max stays 0, so the range test then
            // rejects every positive number.
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MaxValue, out max))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
            }   
            int num;
            // Overflowing input such as "99999999999" fails TryParse and is rejected before the
            // range test.
            if(!Int32.TryParse(numStr, out num))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_MaximumAttempts"));
            }     
            if (min > num || num > max)
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_MaximumAttempts"));
            }
            // The pattern runs last, on the raw text. Text that Int32.TryParse accepts, such as
            // text with a leading sign or surrounding spaces, still fails here if NumberOnlyRegx
            // does not match it.
            if (!Regex.IsMatch(numStr, InputLimitation.NumberOnlyRegx))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_MaximumAttempts"));
            }

            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }
}
