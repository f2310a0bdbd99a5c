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
    /// Class PLFileSystemPasswordValidationRule.
    /// </summary>
    public class PLFileSystemPasswordValidationRule : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// The policy configuration key
        /// </summary>
        private static readonly string PolicyConfigurationKey = PolicyConfigurationKeyType.PLFileSystemPassword.ToString();

        /// <summary>
        /// When overridden in a derived class, performs validation checks on a value.
        /// </summary>
        /// <param name="value">The value from the binding target to check.</param>
        /// <param name="cultureInfo">The culture to use in this rule.</param>
        /// <returns>A <see cref="T:System.Windows.Controls.ValidationResult"/> object.</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // A null value is rejected here with the file system password message.
            if (!(value is string))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_FileSystemPassword"));
            }

            // Get value
            var val = value as string;

            int min;
            // An unparsable MinValue leaves min at 0, so an empty password then passes the length
            // check.
            if (!int.TryParse(DefaultValueLoader.Instance.Values[PolicyConfigurationKey].MinValue, out min))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
            }

            int max;
            // An unparsable MaxValue leaves max at 0, so every non-empty password then fails.
            if (!int.TryParse(DefaultValueLoader.Instance.Values[PolicyConfigurationKey].MaxValue, out max))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
            }

            // MinValue <= value.Length <= MaxValue
            if (min > val.Length || max < val.Length)
            {
                // Length counts UTF-16 chars and both ends are inclusive.
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_FileSystemPassword"));
            }

            // NotAllowedCharacters can not be in.
            if (Regex.IsMatch(val, InputLimitation.NotAllowedCharactersRegx))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_FileSystemPassword"));
            }

            // The backslash is refused by its own check, in addition to NotAllowedCharactersRegx.
            if (val.Contains(@"\"))
            {
                return new ValidationResult(false, ValidationMessageGetter.GetResource("Policy_FileSystemPassword"));
            }

            return ValidationResult.ValidResult;
        }
    }
}
