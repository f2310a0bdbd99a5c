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
    /// Class PLSnmpV3MaximumAttemptsValidationRule.
    /// </summary>
    public class PLSnmpV3MaximumAttemptsValidationRule : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// The policy configuration key
        /// </summary>
        private static readonly string PolicyConfigurationKey = PolicyConfigurationKeyType.PLSnmpV3MaximumAttempts.ToString();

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
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv3_MaximumAttempts"));
            }

            var val = value as string;

            int min;
            // An unparsable MinValue is only logged, and min stays 0.
            if (!int.TryParse(DefaultValueLoader.Instance.Values[PolicyConfigurationKey].MinValue, out min))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
            }

            int max;
            // An unparsable MaxValue leaves max at 0, so any count above 0 then fails the range
            // check.
            if (!int.TryParse(DefaultValueLoader.Instance.Values[PolicyConfigurationKey].MaxValue, out max))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
            }

            int maximumAttempts;
            // Empty text, non-integers and numbers outside the Int32 range fail here.
            if (!int.TryParse(val, out maximumAttempts))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv3_MaximumAttempts"));
            }

            // MinValue <= value <= MaxValue
            if (min > maximumAttempts || maximumAttempts > max)
            {
                // Both bounds are inclusive. For example, with MinValue 1 and MaxValue 10, "0" and
                // "11" fail.
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv3_MaximumAttempts"));
            }

            // Only number can be in.
            if (!Regex.IsMatch(val, InputLimitation.NumberOnlyRegx))
            {
                // This runs after the range check, so text that int.TryParse accepts, such as " 5"
                // or "+5", is still rejected if NumberOnlyRegx does not match.
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_SNMPv3_MaximumAttempts"));
            }

            return ValidationResult.ValidResult;
        }
    }
}
