/*
 * Checks a proposed policy name against a shared list of existing names. The static PolicyNameList
 * has to be filled before Validate runs. Validate rejects blank names, names that match an
 * existing one when trimmed and compared case-insensitively, and names with disallowed characters
 * or a backslash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Globalization;
using IXVEVO.SCCM.Asset.Validator;

using System.Text.RegularExpressions;
using IXVEVO.SCCM.HPSMInterface.Resources;
using IXVEVO.SCCM.Asset.Log;

namespace IXVEVO.SCCM.PolicyManagement.ValidationRule
{
    public class NewPolicyNameValidationRule : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// This list is static, so one list is shared by every instance of the rule, and it holds
        /// only lowercased names.
        /// </summary>
        static List<string> _PolicyNameList = new List<string>();
        public static IEnumerable<string> PolicyNameList
        {
            get
            {
                return _PolicyNameList;
            }
            // Setting the list replaces it rather than appending to it; the value must not be
            // null, because a foreach over null throws.
            set
            {
                _PolicyNameList.Clear();
                foreach (var v in value)
                {
                    _PolicyNameList.Add(v.ToLower());
                }

            }
        }

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            // A non-string value is only logged here; name then becomes null and fails the blank
            // check below with the enter-a-name message.
            if (!(value is string))
            {
                Logger.D("{0} - {1} : Invalid Value ", this.ToString(), Convert.ToString(value));
            }         
            var name = value as string;

            if (string.IsNullOrWhiteSpace(name))
            {
                return new ValidationResult(false, "Please enter a policy name.");
            }            
            var trimmedName = name.TrimEnd();
            trimmedName = trimmedName.TrimStart();

            // Stored names keep their own spacing, so they are trimmed on every call. For example,
            // a stored " office " and the input "Office  " both reduce to "office", and the input
            // is reported as a duplicate.
            List<string> trimmedNames = new List<string>();
            foreach (var item in PolicyNameList)
            {
                trimmedNames.Add(item.TrimStart().TrimEnd());
            }
            if (trimmedNames.Contains(trimmedName.ToLower()))
            {
                return new ValidationResult(false, MUIManager.Instance.GetString("duplicatedpolicyname")); //other hard code message is there for long time, so it should localize together
            }
            // This check runs after the duplicate check, so a name that is both taken and
            // malformed gets the duplicate message.
            if (Regex.IsMatch(trimmedName, InputLimitation.NotAllowedCharactersRegx))
            {
                return new ValidationResult(false, MUIManager.Instance.GetString("invalidpolicyname")); //other hard code message is there for long time, so it should localize together
            }
            if (trimmedName.Contains(@"\"))
            {
                return new ValidationResult(false, MUIManager.Instance.GetString("invalidpolicyname"));
            }

            return System.Windows.Controls.ValidationResult.ValidResult;
        }
    }
}
