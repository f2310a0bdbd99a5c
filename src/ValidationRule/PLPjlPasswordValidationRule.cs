/*
 * Validates bound text as a string of digits whose length lies within the configured bounds for
 * this rule's policy key. Checks run in a fixed order: type, spaces, digits only, length, then the
 * shared disallowed-character pattern. The first failing check returns; every failure carries the
 * same message, looked up under "Policy_PJLPassword". Bounds are read from DefaultValueLoader on
 * each call, and unparsable bounds fall back to fixed values.
 */
using System.Windows.Controls;

namespace IXVEVO.SCCM.PolicyManagement.ValidationRule
{
    using IXVEVO.SCCM.Asset.Log;
    using IXVEVO.SCCM.Asset.Validator;
    using IXVEVO.SCCM.PolicyManagement.Model;
    using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Class PLPjlPasswordValidationRule.
    /// </summary>
    public class PLPjlPasswordValidationRule : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// The policy configuration key
        /// </summary>
        private static readonly string PolicyConfigurationKey = PolicyConfigurationKeyType.PLPjlPassword.ToString();

        /// <summary>
        /// When overridden in a derived class, performs validation checks on a value.
        /// </summary>
        /// <param name="value">The value from the binding target to check.</param>
        /// <param name="cultureInfo">The culture to use in this rule.</param>
        /// <returns>A <see cref="T:System.Windows.Controls.ValidationResult"/> object.</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A null value also fails here, because `is` is false for null, so the later casts
            // always see a non-null string.
            if (!(value is string))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_PJLPassword"));
            }

            if ((value as string).Contains(" "))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_PJLPassword"));
            }

            // The anchored pattern needs at least one digit, so empty text fails here. Only this
            // failure is logged.
            if (!System.Text.RegularExpressions.Regex.IsMatch(value.ToString(), @"^\d+$"))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "InputValue");
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_PJLPassword"));
            }

            int min;
            if (!int.TryParse(DefaultValueLoader.Instance.Values[PolicyConfigurationKey].MinValue, out min))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
                // If the configured minimum does not parse (for example "abc"), the check uses 1
                // instead.
                min = 1;
            }

            int max;
            if (!int.TryParse(DefaultValueLoader.Instance.Values[PolicyConfigurationKey].MaxValue, out max))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
                // Likewise, an unparsable maximum becomes 256.
                max = 256;
            }

            // The text length is bounded, not the number's value: with min 1 and max 8, "0042" has
            // length 4 and passes.
            if (min > value.ToString().Length || max < value.ToString().Length)
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_PJLPassword"));
            }

            if (Regex.IsMatch((string)value, InputLimitation.NotAllowedCharactersRegx))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_PJLPassword"));
            }
            
            return ValidationResult.ValidResult;
        }
    }
}
