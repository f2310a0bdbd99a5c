/*
 * Validates the number entered as the admin minimum password length. It must parse as an Int32,
 * lie within the inclusive range of the PLAdminMinPasswordLength entry, and match
 * InputLimitation.NumberOnlyRegx. The same entry's MinValue and MaxValue also bound the actual
 * password length in PLUnifiedPasswordValidationRule.
 */
using System;
using System.Text;
using System.Windows.Controls;
using System.Globalization;
using System.Text.RegularExpressions;
using IXVEVO.SCCM.Asset.Validator;
using IXVEVO.SCCM.Asset.Log;
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.HPSMInterface.Resources;
namespace IXVEVO.SCCM.PolicyManagement.ValidationRule
{
    public class PLAdminMinPasswordLengthValidationRule : System.Windows.Controls.ValidationRule
    {
        static readonly string PolicyConfigurationKey = PolicyConfig.PolicyConfigurationKeyType.PLAdminMinPasswordLength.ToString();

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            var muiManager = MUIManager.Instance;
            // This message is built before any check and is used for every failure. It joins the
            // nickname, ": ", the display text, a space and the help text, all looked up through
            // MUIManager on each call.
            string invalidMessage = muiManager.GetString("pladminminpasswordlengthnickname", "{0}") + ": " + 
                muiManager.GetString("idinvalidminpasswordlength", "{0}displaytext")
                + " " + muiManager.GetString("idinvalidminpasswordlength", "{0}helptext");
            if (!(value is string))
            {
                return new ValidationResult(false, invalidMessage);
            }

            var pwdLen = value as string;

            int minPwdLen;
            // As in the other numeric rules, an unparsable bound is logged and TryParse leaves it
            // at 0.
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MinValue, out minPwdLen))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MinValue");
            }
            int maxPwdLen;
            if(!Int32.TryParse(Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKey].MaxValue, out maxPwdLen))
            {
                Logger.D("{0} : {1} : {2} Invalid.", this.ToString(), PolicyConfigurationKey, "MaxValue");
            }
            int newPwdLen;
            if(!Int32.TryParse(pwdLen, out newPwdLen))
            {
                return new ValidationResult(false, invalidMessage);
            }   
                     
            // The range is inclusive. For example, bounds "8" and "16" accept "8" through "16" and
            // reject "7" or "17".
            if (minPwdLen > newPwdLen || newPwdLen > maxPwdLen)
            {
                return new ValidationResult(false, invalidMessage);
            }
            // The pattern check is the last step; text that already passed the parse and range
            // tests can still be rejected here.
            if (!Regex.IsMatch(pwdLen, InputLimitation.NumberOnlyRegx))
            {
                return new ValidationResult(false, invalidMessage);
            }

            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }
}
