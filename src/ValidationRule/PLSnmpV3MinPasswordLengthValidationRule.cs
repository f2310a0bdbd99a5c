using System.Windows.Controls;
using System.Globalization;

namespace IXVEVO.SCCM.PolicyManagement.ValidationRule
{
    using IXVEVO.SCCM.Asset.Log;
    using IXVEVO.SCCM.Asset.Validator;
    using IXVEVO.SCCM.HPSMInterface.Resources;
    using IXVEVO.SCCM.PolicyManagement.Model;
    using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Class PLSnmpV3MinPasswordLengthValidationRule.
    /// </summary>
    public class PLSnmpV3MinPasswordLengthValidationRule : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// The policy configuration key
        /// </summary>
        private static readonly string PolicyConfigurationKey = PolicyConfigurationKeyType.PLSnmpV3MinPasswordLength.ToString();

        /// <summary>
        /// When overridden in a derived class, performs validation checks on a value.
        /// </summary>
        /// <param name="value">The value from the binding target to check.</param>
        /// <param name="cultureInfo">The culture to use in this rule.</param>
        /// <returns>A <see cref="T:System.Windows.Controls.ValidationResult"/> object.</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // The message is built from three localized strings on every call, before any check
            // runs, so every failure below returns the same text.
            MUIManager muiManager = MUIManager.Instance;
            string invalidMessage = muiManager.GetString("plsnmpv3minpasswordlengthnickname", "{0}") + ": " + muiManager.GetString("idinvalidsnmpv3minpasswordlength", "{0}displaytext") + " " + muiManager.GetString("idinvalidsnmpv3minpasswordlength", "{0}helptext");
            // A null value is not a string, so null is rejected here.
            if (!(value is string))
            {
                return new ValidationResult(false, invalidMessage);
            }

            // Get value
            var val = value as string;

            int min;
            // If MinValue does not parse, TryParse leaves min at 0 and the failure is only logged,
            // so the lower bound becomes 0.
            if (!int.TryParse(DefaultValueLoader.Instance.Values[PolicyConfigurationKey].MinValue, out min))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
            }

            int max;
            // If MaxValue does not parse, max is left at 0, so any value above 0 fails the range
            // check below.
            if (!int.TryParse(DefaultValueLoader.Instance.Values[PolicyConfigurationKey].MaxValue, out max))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
            }

            int minPasswordLength;
            // Empty or non-integer text fails here, and so does a number beyond the Int32 range.
            if (!int.TryParse(val, out minPasswordLength))
            {
                return new ValidationResult(false, invalidMessage);
            }

            // MinValue <= value <= MaxValue
            if (min > minPasswordLength || minPasswordLength > max)
            {
                // Both bounds are inclusive. For example, with MinValue 8 and MaxValue 32, "8" and
                // "32" pass and "33" fails.
                return new ValidationResult(false, invalidMessage);
            }

            // Only number can be in.
            if (!Regex.IsMatch(val, InputLimitation.NumberOnlyRegx))
            {
                // This runs after the range check. Text that int.TryParse accepts, such as a
                // leading sign or surrounding spaces, is still rejected if NumberOnlyRegx does not
                // match it.
                return new ValidationResult(false, invalidMessage);
            }

            return ValidationResult.ValidResult;
        }
    }
}
