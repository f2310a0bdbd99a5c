/*
 * Presents seven policy labels from a shared configuration dictionary as one group. It copies each
 * group-level setting (include flag, severity, remediation, unsupported behavior) to all seven
 * entries and reads it back from a single entry. The three lockout-dependent entries (maximum
 * attempts, reset time, lockout duration) are marked valid only while the group is included and
 * the account-lockout value parses to true, so both IsChecked and AccountLockout recompute that
 * flag. Every setter raises a change for its own property and then for IsValid, so bound views
 * re-query validation after each edit. Reading IsValid also copies a confirmed password into the
 * unified-password entry.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Controls;

using IXVEVO.SCCM.Asset;
using IXVEVO.SCCM.Asset.ViewModel;
using IXVEVO.SCCM.PolicyManagement.ValidationRule;
using IXVEVO.SCCM.HPSMInterface.ENUM;

using IXVEVO.Hpsm.Web.PolicyMgmt;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    public class AdminPasswordViewModel : PolicyConfigurationGroupViewModel
    {
        /// <summary>
        /// Backing store for AdminEWSPassword; unlike the label-backed properties, its setter
        /// writes only to this object.
        /// </summary>
        private string _AdminEWSPassword;

        /// <summary>
        /// Entries looked up by key in the constructor; each group-level setter writes the same
        /// value to all seven of them.
        /// </summary>
        private PolicyConfigItem_PolicyLabel PLAdminMinPasswordLength;
        private PolicyConfigItem_PolicyLabel PLUnifiedPassword;
        private PolicyConfigItem_PolicyLabel PLAdminPasswordComplexity;
        private PolicyConfigItem_PolicyLabel PLAdminAccountLockout;
        private PolicyConfigItem_PolicyLabel PLAdminMaximumAttempts;
        private PolicyConfigItem_PolicyLabel PLAdminResetAttempts;
        private PolicyConfigItem_PolicyLabel PLAdminLockoutDuration;
        /// <summary>
        /// The two password entry fields; the constructor seeds both from the unified-password
        /// label, so they start out equal.
        /// </summary>
        private string _AdminPassword1;
        private string _AdminPassword2;

        public override bool IsChecked
        {
            get
            {                
                // Only the minimum-length entry is read, relying on the setter keeping all seven
                // Include flags equal; bool.Parse ignores case, so the lowercase text written
                // below parses back.
                return bool.Parse(PLAdminMinPasswordLength.Include);
            }
            set
            {
                // Flags are stored as lowercase text, e.g. true becomes "true".
                string value_lower = value ? bool.TrueString.ToLower() : bool.FalseString.ToLower();

                PLAdminMinPasswordLength.Include = value_lower;
                PLUnifiedPassword.Include = value_lower;
                PLAdminPasswordComplexity.Include = value_lower;
                PLAdminAccountLockout.Include = value_lower;
                PLAdminMaximumAttempts.Include = value_lower;
                PLAdminResetAttempts.Include = value_lower;
                PLAdminLockoutDuration.Include = value_lower;

                // Only these four entries take Valid straight from the include state; the three
                // lockout-dependent entries are set below.
                PLAdminMinPasswordLength.Valid = value_lower;
                PLUnifiedPassword.Valid = value_lower;
                PLAdminPasswordComplexity.Valid = value_lower;
                PLAdminAccountLockout.Valid = value_lower;

                // The lockout value is held as an object and cast to string; text other than
                // "true" or "false" (in any case) makes bool.Parse throw.
                bool isAccountLockout = bool.Parse(((string)PLAdminAccountLockout.labelValue.value).ToString());

                // Example: including the group while lockout is "false" gives "false", so the
                // three dependent entries stay included but are marked not valid.
                string rangedValuesStatus = value && isAccountLockout ? bool.TrueString.ToLower() : bool.FalseString.ToLower();
                PLAdminMaximumAttempts.Valid = rangedValuesStatus;
                PLAdminResetAttempts.Valid = rangedValuesStatus;
                PLAdminLockoutDuration.Valid = rangedValuesStatus;

                OnPropertyChanged("IsChecked");

                // Raising IsValid after the property itself makes bindings re-evaluate the group's
                // validity; the name comes from the lambda rather than a string literal.
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public override SeverityType Severity
        {
            get
            {
                // Read back from the unified-password entry; parsing ignores case, which the
                // lowercase text stored by the setter needs.
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLUnifiedPassword.Severity, true);
            }
            set
            {
                // Severity is stored lowercased, unlike Remediation and Unsupported, which keep
                // the enum name's casing.
                string value_lower = value.ToString().ToLower();

                PLAdminMinPasswordLength.Severity = value_lower;
                PLUnifiedPassword.Severity = value_lower;
                PLAdminPasswordComplexity.Severity = value_lower;
                PLAdminAccountLockout.Severity = value_lower;
                PLAdminMaximumAttempts.Severity = value_lower;
                PLAdminResetAttempts.Severity = value_lower;
                PLAdminLockoutDuration.Severity = value_lower;

                OnPropertyChanged("Severity");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public override RemediationType Remediation
        {
            get
            {
                // Read from the minimum-length entry; case-insensitive parsing accepts whatever
                // casing the stored text has.
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLAdminMinPasswordLength.Remediation, true);
            }
            set
            {
                string remediationText = value.ToString();

                PLAdminMinPasswordLength.Remediation = remediationText;
                PLUnifiedPassword.Remediation = remediationText;
                PLAdminPasswordComplexity.Remediation = remediationText;
                PLAdminAccountLockout.Remediation = remediationText;
                PLAdminMaximumAttempts.Remediation = remediationText;
                PLAdminResetAttempts.Remediation = remediationText;
                PLAdminLockoutDuration.Remediation = remediationText;

                OnPropertyChanged("Remediation");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLAdminMinPasswordLength.UnsupportedBehavior, true);
            }
            set
            {
                string unsupportedText = value.ToString();

                PLAdminMinPasswordLength.UnsupportedBehavior = unsupportedText;
                PLUnifiedPassword.UnsupportedBehavior = unsupportedText;
                PLAdminPasswordComplexity.UnsupportedBehavior = unsupportedText;
                PLAdminAccountLockout.UnsupportedBehavior = unsupportedText;
                PLAdminMaximumAttempts.UnsupportedBehavior = unsupportedText;
                PLAdminResetAttempts.UnsupportedBehavior = unsupportedText;
                PLAdminLockoutDuration.UnsupportedBehavior = unsupportedText;

                OnPropertyChanged("Unsupported");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Exposes the minimum-length label object itself; IsValid parses its value as an integer
        /// and treats unparsable text as 0.
        /// </summary>
        public LabelValue MinimumPasswordLength
        {
            get
            {
                return PLAdminMinPasswordLength.labelValue;
            }
            set
            {
                PLAdminMinPasswordLength.labelValue = value;

                OnPropertyChanged("MinimumPasswordLength");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public string AdminEWSPassword
        {
            get
            {
                return this._AdminEWSPassword;
            }
            set
            {
                this._AdminEWSPassword = value;

                OnPropertyChanged("AdminEWSPassword");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }


        public LabelValue PasswordComplexity
        {
            get
            {
                return PLAdminPasswordComplexity.labelValue;
            }
            set
            {
                PLAdminPasswordComplexity.labelValue = value;

                OnPropertyChanged("PasswordComplexity");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public LabelValue AccountLockout
        {
            get
            {
                return PLAdminAccountLockout.labelValue;
            }
            set
            {
                // Replacing the lockout label also recomputes Valid for the three dependent
                // entries, using the same rule as the IsChecked setter, so the two setters must
                // stay in step.
                PLAdminAccountLockout.labelValue = value;

                // Example: a value of "true" with the group included gives "true"; if either is
                // false, the dependent entries are marked not valid.
                string rangedValuesStatus = bool.Parse(((string)value.value).ToString()) && IsChecked ? bool.TrueString.ToLower() : bool.FalseString.ToLower();

                PLAdminMaximumAttempts.Valid = rangedValuesStatus;
                PLAdminResetAttempts.Valid = rangedValuesStatus;
                PLAdminLockoutDuration.Valid = rangedValuesStatus;

                OnPropertyChanged("AccountLockout");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public LabelValue MaximumAttempts
        {
            get
            {
                return PLAdminMaximumAttempts.labelValue;
            }
            set
            {
                PLAdminMaximumAttempts.labelValue = value;

                OnPropertyChanged("MaximumAttempts");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// IsValid requires this seconds value to be no greater than LockoutDuration when both are
        /// non-empty.
        /// </summary>
        public LabelValue ResetAttemptsAfterSeconds
        {
            get
            {
                return PLAdminResetAttempts.labelValue;
            }
            set
            {
                PLAdminResetAttempts.labelValue = value;

                OnPropertyChanged("ResetAttemptsAfterSeconds");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public LabelValue LockoutDuration
        {
            get
            {
                return PLAdminLockoutDuration.labelValue;
            }
            set
            {
                PLAdminLockoutDuration.labelValue = value;

                OnPropertyChanged("LockoutDuration");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// IsValid requires this field to pass the unified-password rule, equal AdminPassword2 and
        /// be at least the configured minimum length.
        /// </summary>
        public string AdminPassword1
        {
            get
            {
                return this._AdminPassword1;                
            }
            set
            {
                this._AdminPassword1 = value;

                OnPropertyChanged("AdminPassword1");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public string AdminPassword2
        {
            get
            {
                return this._AdminPassword2;
            }
            set
            {
                this._AdminPassword2 = value;
                
                OnPropertyChanged("AdminPassword2");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Every one of the seven keys must be present, or the dictionary indexer throws
        /// KeyNotFoundException before the group can be used.
        /// </summary>
        public AdminPasswordViewModel(
            Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            GroupName = "Admin (EWS) Password";

            PLAdminMinPasswordLength = configurationDictionary[PolicyConfigurationKeys.PLAdminMinPasswordLength];
            PLUnifiedPassword = configurationDictionary[PolicyConfigurationKeys.PLUnifiedPassword];
            PLAdminPasswordComplexity = configurationDictionary[PolicyConfigurationKeys.PLAdminPasswordComplexity];
            PLAdminAccountLockout = configurationDictionary[PolicyConfigurationKeys.PLAdminAccountLockout];
            PLAdminMaximumAttempts = configurationDictionary[PolicyConfigurationKeys.PLAdminMaximumAttempts];
            PLAdminResetAttempts = configurationDictionary[PolicyConfigurationKeys.PLAdminResetAttempts];
            PLAdminLockoutDuration = configurationDictionary[PolicyConfigurationKeys.PLAdminLockoutDuration];


            // A null unified value seeds both fields with empty strings, so the Length and
            // equality checks in IsValid always have a string to work with.
            if (PLUnifiedPassword.labelValue.value != null)
            {
                // Assigning through the properties raises change notifications for both fields and
                // for IsValid while the object is still being constructed.
                AdminPassword1 = AdminPassword2 = (string)PLUnifiedPassword.labelValue.value;
            }
            else
            {
                AdminPassword1 = AdminPassword2 = string.Empty;
            }
        }

        /// <summary>
        /// Combines four checks: the lockout block, two valid and matching passwords, the password
        /// length against the configured minimum, and the minimum-length rule itself.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                bool result = false;

                // account lockout false -> result = true
                // account lockout true
                // maximumAttempts resetAttemptsAfterSeconds accountLockoutDuration  >0 
                // resetAttemptsAfterSeconds<= accountLockoutDuration
                if (!bool.Parse(((string)AccountLockout.value).ToString()))
                {
                    result = true;
                }
                else
                {


                    // Starts true, so the cross-field check passes when either value is empty and
                    // leaves empty values to the individual rules.
                    bool resetVSduration = true;

                    if (!String.IsNullOrEmpty((string)ResetAttemptsAfterSeconds.value)
                        && !String.IsNullOrEmpty((string)LockoutDuration.value))
                    {
                        // A failed TryParse leaves 0; e.g. reset "abc" with duration "60" compares
                        // 0 > 60, which is false, so only the reset rule can reject it.
                        int resetAttemptsAfterSeconds = 0;
                        int lockoutDuration = 0;
                        int.TryParse((string)ResetAttemptsAfterSeconds.value, out resetAttemptsAfterSeconds);
                        int.TryParse((string)LockoutDuration.value, out lockoutDuration);
                        // Example: reset 120 with duration 60 fails here; reset 60 with duration
                        // 60 passes, because equal values are allowed.
                        if (resetAttemptsAfterSeconds > lockoutDuration)
                        {
                            resetVSduration = false;
                        }
                    }

                    // The && chain stops at the first failing rule, so later rules are not run;
                    // each rule gets null as its second argument.
                    result = new PLAdminMaximumAttemptsValidationRule().Validate(
                                    (string)MaximumAttempts.value, null).IsValid
                            &&
                            new PLAdminResetAttemptsValidationRule().Validate(
                                 (string)ResetAttemptsAfterSeconds.value, null).IsValid
                            &&
                            new PLAdminLockoutDurationValidationRule().Validate(
                                 (string)LockoutDuration.value, null).IsValid
                            &&
                            resetVSduration;                     
                }               

                // Both fields must pass the same rule and be equal under ordinal string
                // comparison.
                bool passwordCheck =
                                    new PLUnifiedPasswordValidationRule().Validate(AdminPassword1, null).IsValid 
                                    && 
                                    new PLUnifiedPasswordValidationRule().Validate(AdminPassword2, null).IsValid 
                                    && 
                                    (AdminPassword1 == AdminPassword2);

                if(passwordCheck == true)
                {
                    // Reading IsValid writes the confirmed password into the unified-password
                    // label, so the stored value changes only when both fields agree and pass the
                    // rule.
                    PLUnifiedPassword.labelValue.value = AdminPassword1;
                } 

                bool minPasswordLengthCheck = false;
                int minPasswordLength = 0;
                // Minimum-length text that does not parse becomes 0, so any length, including an
                // empty password, passes this particular check.
                int.TryParse((string)MinimumPasswordLength.value, out minPasswordLength);
                if (AdminPassword1.Length >= minPasswordLength)
                {
                    minPasswordLengthCheck = true;
                }

                // Every part is computed before this return, so the password write-back above runs
                // even when the lockout or length checks fail.
                return new PLAdminMinPasswordLengthValidationRule().Validate(
                                    (string)MinimumPasswordLength.value, null).IsValid
                                    && passwordCheck
                                    && result
                                    && minPasswordLengthCheck;
            }
        }
    }
}
