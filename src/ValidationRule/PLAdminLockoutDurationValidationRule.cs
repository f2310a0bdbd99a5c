/*
 * Validates the admin lockout duration text. It must be a string that parses as an Int32, lies
 * within the inclusive MinValue..MaxValue range of the PLAdminLockoutDuration entry in
 * DefaultValueLoader, and matches InputLimitation.NumberOnlyRegx. Every failure gets the same
 * message.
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
    public class PLAdminLockoutDurationValidationRule : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// The enum name is computed once per type and is used as the key into the loader's Values.
        /// </summary>
        static readonly string PolicyConfigurationKey = PolicyConfig.PolicyConfigurationKeyType.PLAdminLockoutDuration.ToString();

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            if (!(value is string))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_LockoutDuration(seconds)"));
            }

            var numstr = value as string;

            int min;
            // An unparsable bound is only logged. TryParse then leaves the bound at 0, so an
            // unreadable MaxValue lets only numbers up to 0 pass the range test.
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
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_LockoutDuration(seconds)"));
            }     
            // Both ends of the range are inclusive. With MinValue "5" and MaxValue "100", "5" and
            // "100" pass and "101" fails.
            if (min > num || max < num)
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_LockoutDuration(seconds)"));
            }
            // This pattern check runs last, on the untrimmed text, so a number already in range
            // can still be rejected here.
            if (!Regex.IsMatch(numstr, InputLimitation.NumberOnlyRegx))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_LockoutDuration(seconds)"));
            }

            return System.Windows.Controls.ValidationResult.ValidResult;
        }

    }
}
