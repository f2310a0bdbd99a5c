using System.Windows.Controls;

namespace IXVEVO.SCCM.PolicyManagement.ValidationRule
{
    using IXVEVO.SCCM.Asset.Log;
    using IXVEVO.SCCM.Asset.Validator;
    using IXVEVO.SCCM.PolicyManagement.Model;
    using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
    using System.Globalization;
    using System.Text.RegularExpressions;
    
    /// <summary>
    /// Class PLSnmpV3LockoutDurationValidationRule.
    /// </summary>
    public class PLSnmpV3LockoutDurationValidationRule : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// The policy configuration key
        /// </summary>
        private static readonly string PolicyConfigurationKey = PolicyConfigurationKeyType.PLSnmpV3LockoutDuration.ToString();

        /// <summary>
        /// When overridden in a derived class, performs validation checks on a value.
        /// </summary>
        /// <param name="value">The value from the binding target to check.</param>
        /// <param name="cultureInfo">The culture to use in this rule.</param>
        /// <returns>A <see cref="T:System.Windows.Controls.ValidationResult"/> object.</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A null value is not a string, so null is rejected here.
            if (!(value is string))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv3_LockoutDuration(seconds)"));
            }

            // Get value
            var val = value as string;

            int min;
            // An unparsable MinValue is only logged, and min stays 0.
            if (!int.TryParse(DefaultValueLoader.Instance.Values[PolicyConfigurationKey].MinValue, out min))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
            }

            int max;
            // An unparsable MaxValue leaves max at 0, so any duration above 0 seconds then fails.
            if (!int.TryParse(DefaultValueLoader.Instance.Values[PolicyConfigurationKey].MaxValue, out max))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
            }

            int lockoutDuration;
            if (!int.TryParse(val, out lockoutDuration))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv3_LockoutDuration(seconds)"));
            }

            // MinValue <= value <= MaxValue
            if (min > lockoutDuration || max < lockoutDuration)
            {
                // Both bounds are inclusive. For example, with MinValue 0 and MaxValue 300, "300"
                // passes and "301" fails.
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv3_LockoutDuration(seconds)"));
            }

            // Only number can be in.
            if (!Regex.IsMatch(val, InputLimitation.NumberOnlyRegx))
            {
                // This runs after the range check, so a sign or spaces that TryParse accepts are
                // rejected here if NumberOnlyRegx does not match.
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv3_LockoutDuration(seconds)"));
            }

            return ValidationResult.ValidResult;
        }
    }
}
