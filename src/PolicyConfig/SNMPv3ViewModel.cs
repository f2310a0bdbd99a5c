/*
 * Wraps the SNMP v3 section of a policy as one group of twelve policy items taken from a shared
 * dictionary, so the UI can edit them as a unit. The group-wide properties (include, severity,
 * remediation, unsupported behaviour) copy one value onto every item, while the per-field
 * properties read and write each item's labelValue and re-raise IsValid. IsValid runs the SNMP v3
 * validation rules and, when the entered passphrase pairs agree, writes them into the policy
 * items. The class also reacts to a linked SNMPv1v2ViewModel through dialogs, so SNMPv1VM must be
 * assigned before IsChecked is set or updateRelatedVM or check_relatedVM_item runs.
 */
namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    #region Using Directives
    using IXVEVO.Hpsm.Web.PolicyMgmt;
    using IXVEVO.SCCM.Asset.ViewModel;
    using IXVEVO.SCCM.HPSMInterface.ENUM;
    using IXVEVO.SCCM.HPSMInterface.Resources;
    using System;
    using System.Collections.Generic;
    using System.Windows.Threading;
    #endregion

    /// <summary>
    /// Holds references to the same PolicyConfigItem_PolicyLabel objects that live in the caller's
    /// dictionary, so every write here lands in that shared configuration.
    /// </summary>
    public class SNMPv3ViewModel : PolicyConfigurationGroupViewModel
    {
        /// <summary>
        /// Dispatcher of the thread that built the view model; the SNMPv3 setter uses it to raise
        /// change notifications back on that thread from a background task.
        /// </summary>
        private readonly Dispatcher _Dispatcher;
        #region Constructors
        /// <summary>
        /// Each key is read with the dictionary indexer, so a missing key throws
        /// KeyNotFoundException and no view model is built.
        /// </summary>
        public SNMPv3ViewModel(Dictionary<String, PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            _Dispatcher = Dispatcher.CurrentDispatcher;
            GroupName = "SNMP v3";
            PLSnmpV3 = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3];
            PLSnmpV3Credentials = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3Credentials];
            // Starts the credentials item with the same include flag as the protocol item, the
            // same pairing the IsChecked setter keeps later.
            PLSnmpV3Credentials.Include = PLSnmpV3.Include;
            PLSnmpV3UserName = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3UserName];
            PLSnmpV3MinPasswordLength = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3MinPasswordLength];
            PLSnmpV3PasswordComplexity = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3PasswordComplexity];
            PLSnmpV3AuthPassphrase = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3AuthPassphrase];
            PLSnmpV3PrivacyPassphrase = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3PrivacyPassphrase];
            PLSnmpV3EncryptionAlgorithms = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3EncryptionAlgorithms];
            PLSnmpV3AccountLockout = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3AccountLockout];
            PLSnmpV3MaximumAttempts = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3MaximumAttempts];
            PLSnmpV3ResetAttempts = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3ResetAttempts];
            PLSnmpV3LockoutDuration = configurationDictionary[PolicyConfigurationKeys.PLSnmpV3LockoutDuration];
            // Seeds both boxes of each passphrase pair from the stored value, so they match at
            // start and IsValid can pass without retyping; a null stored value becomes an empty
            // string.
            Authentication1 = Authentication2 = PLSnmpV3AuthPassphrase.labelValue.value != null ? PLSnmpV3AuthPassphrase.labelValue.value.ToString() : String.Empty;
            Privacy1 = Privacy2 = PLSnmpV3PrivacyPassphrase.labelValue.value != null ? PLSnmpV3PrivacyPassphrase.labelValue.value.ToString() : String.Empty;
            // A null protocol value counts as off; any non-null value must be a boolean string, or
            // Boolean.Parse throws here.
            oldSNMPv3 = PLSnmpV3.labelValue.value != null ? Boolean.Parse(PLSnmpV3.labelValue.value.ToString()) : false;
        }
        #endregion

        #region Properties

        /// <summary>
        /// SNMPv1VM for using SNMP comparasion
        /// </summary>
        public SNMPv1v2ViewModel SNMPv1VM { get; set; }

        /// <summary>
        /// Chooses between two fixed messages from the protocol item's value, which must parse as a
        /// boolean.
        /// </summary>
        public String SNMPv3ValidationTooltip
        {
            get
            {
                return Boolean.Parse(PLSnmpV3.labelValue.value.ToString()) == true ? "SNMPv3 is a more secure protocol than SNMPv1 / v2.This is the desired setting for SNMPv3." : "SNMPv3 is a more secure protocol than SNMPv1 / v2.Consider enabling SNMPv3 for a more secure policy.";
            }
        }

        /// <summary>
        /// Reads the include flag of the protocol item only; the setter keeps the other eleven
        /// items in step with it.
        /// </summary>
        public override Boolean IsChecked
        {
            get { return Boolean.Parse(PLSnmpV3.Include); }
            set
            {
                // Stores "true" or "false" in lower case, the form the include and valid flags
                // hold throughout.
                String includeSetting = value == true ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower();
                PLSnmpV3.Include = includeSetting;
                PLSnmpV3Credentials.Include = includeSetting;
                PLSnmpV3UserName.Include = includeSetting;
                PLSnmpV3MinPasswordLength.Include = includeSetting;
                PLSnmpV3PasswordComplexity.Include = includeSetting;
                PLSnmpV3AuthPassphrase.Include = includeSetting;
                PLSnmpV3PrivacyPassphrase.Include = includeSetting;
                PLSnmpV3EncryptionAlgorithms.Include = includeSetting;
                PLSnmpV3AccountLockout.Include = includeSetting;
                PLSnmpV3MaximumAttempts.Include = includeSetting;
                PLSnmpV3ResetAttempts.Include = includeSetting;
                PLSnmpV3LockoutDuration.Include = includeSetting;
                // Valid is set to the include value for the first nine items; the three lockout
                // detail items are handled below.
                PLSnmpV3.Valid = includeSetting;
                PLSnmpV3Credentials.Valid = includeSetting;
                PLSnmpV3UserName.Valid = includeSetting;
                PLSnmpV3MinPasswordLength.Valid = includeSetting;
                PLSnmpV3PasswordComplexity.Valid = includeSetting;
                PLSnmpV3AuthPassphrase.Valid = includeSetting;
                PLSnmpV3PrivacyPassphrase.Valid = includeSetting;
                PLSnmpV3EncryptionAlgorithms.Valid = includeSetting;
                PLSnmpV3AccountLockout.Valid = includeSetting;
                // The lockout details count as valid only when the group is included and account
                // lockout is on; for example value true with lockout "false" gives "false" for all
                // three, and value false always gives "false".
                Boolean accountLockout = Boolean.Parse(PLSnmpV3AccountLockout.labelValue.value.ToString());
                String relatedIncludeSetting = value == true && accountLockout == true ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower();
                PLSnmpV3MaximumAttempts.Valid = relatedIncludeSetting;
                PLSnmpV3ResetAttempts.Valid = relatedIncludeSetting;
                PLSnmpV3LockoutDuration.Valid = relatedIncludeSetting;
                // Runs the SNMPv1/v2 cross-checks, which may show dialogs and may set IsChecked
                // back to true, re-entering this setter before the notifications below are raised.
                updateRelatedVM();
                OnPropertyChanged("IsChecked");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public override SeverityType Severity
        {
            // Enum.Parse is called with ignoreCase true, so a stored "high" or "High" both read
            // back, while an unknown name throws.
            get { return (SeverityType)Enum.Parse(typeof(SeverityType), PLSnmpV3.Severity, true); }
            set
            {
                // Stores the enum name in its own casing; only the Unsupported setter lowercases
                // its value.
                String severityType = value.ToString();
                PLSnmpV3.Severity = severityType;
                PLSnmpV3Credentials.Severity = severityType;
                PLSnmpV3UserName.Severity = severityType;
                PLSnmpV3MinPasswordLength.Severity = severityType;
                PLSnmpV3PasswordComplexity.Severity = severityType;
                PLSnmpV3AuthPassphrase.Severity = severityType;
                PLSnmpV3PrivacyPassphrase.Severity = severityType;
                PLSnmpV3EncryptionAlgorithms.Severity = severityType;
                PLSnmpV3AccountLockout.Severity = severityType;
                PLSnmpV3MaximumAttempts.Severity = severityType;
                PLSnmpV3ResetAttempts.Severity = severityType;
                PLSnmpV3LockoutDuration.Severity = severityType;
                OnPropertyChanged("Severity");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public override RemediationType Remediation
        {
            // Parsed case-insensitively from the protocol item only, like Severity.
            get { return (RemediationType)Enum.Parse(typeof(RemediationType), PLSnmpV3.Remediation, true); }
            set
            {
                String remediationType = value.ToString();
                PLSnmpV3.Remediation = remediationType;
                PLSnmpV3Credentials.Remediation = remediationType;
                PLSnmpV3UserName.Remediation = remediationType;
                PLSnmpV3MinPasswordLength.Remediation = remediationType;
                PLSnmpV3PasswordComplexity.Remediation = remediationType;
                PLSnmpV3AuthPassphrase.Remediation = remediationType;
                PLSnmpV3PrivacyPassphrase.Remediation = remediationType;
                PLSnmpV3EncryptionAlgorithms.Remediation = remediationType;
                PLSnmpV3AccountLockout.Remediation = remediationType;
                PLSnmpV3MaximumAttempts.Remediation = remediationType;
                PLSnmpV3ResetAttempts.Remediation = remediationType;
                PLSnmpV3LockoutDuration.Remediation = remediationType;
                OnPropertyChanged("Remediation");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public override UnsupportedBehaviorType Unsupported
        {
            get { return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLSnmpV3.UnsupportedBehavior, true); }
            set
            {
                // Lowercased before storing, unlike Severity and Remediation; the getter still
                // parses it case-insensitively.
                String unsupportedBehaviorType = value.ToString().ToLower();
                PLSnmpV3.UnsupportedBehavior = unsupportedBehaviorType;
                PLSnmpV3Credentials.UnsupportedBehavior = unsupportedBehaviorType;
                PLSnmpV3UserName.UnsupportedBehavior = unsupportedBehaviorType;
                PLSnmpV3MinPasswordLength.UnsupportedBehavior = unsupportedBehaviorType;
                PLSnmpV3PasswordComplexity.UnsupportedBehavior = unsupportedBehaviorType;
                PLSnmpV3AuthPassphrase.UnsupportedBehavior = unsupportedBehaviorType;
                PLSnmpV3PrivacyPassphrase.UnsupportedBehavior = unsupportedBehaviorType;
                PLSnmpV3EncryptionAlgorithms.UnsupportedBehavior = unsupportedBehaviorType;
                PLSnmpV3AccountLockout.UnsupportedBehavior = unsupportedBehaviorType;
                PLSnmpV3MaximumAttempts.UnsupportedBehavior = unsupportedBehaviorType;
                PLSnmpV3ResetAttempts.UnsupportedBehavior = unsupportedBehaviorType;
                PLSnmpV3LockoutDuration.UnsupportedBehavior = unsupportedBehaviorType;
                OnPropertyChanged("Unsupported");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Red when the protocol value parses to false, Green when it parses to true.
        /// </summary>
        public IXVEVO.SCCM.PolicyManagement.Converter.LockType CurrentLockType
        {
            get
            {
                return (Boolean.Parse(PLSnmpV3.labelValue.value.ToString()) == false) ? IXVEVO.SCCM.PolicyManagement.Converter.LockType.Red : IXVEVO.SCCM.PolicyManagement.Converter.LockType.Green;
            }
        }

        /// <summary>
        /// Set from the protocol value in the constructor and in the SNMPv3 setter.
        /// </summary>
        private Boolean oldSNMPv3;
        /// <summary>
        /// SNMPv3 Protocol
        /// </summary>
        public LabelValue SNMPv3
        {
            get { return this.PLSnmpV3.labelValue; }
            // The new value must parse as a boolean before anything is stored; if it does not, the
            // setter throws and the item keeps its old value.
            set
            {
                Boolean newValue = Boolean.Parse(value.value.ToString());
                this.PLSnmpV3.labelValue = value;
                oldSNMPv3 = newValue;
                // Notifications are raised from a background task about 100 ms later, marshalled
                // through the saved dispatcher, so bindings see SNMPv3, CurrentLockType, the
                // tooltip and IsValid change after the setter has already returned.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    System.Threading.Tasks.Task.Delay(100).Wait();
                    _Dispatcher.Invoke(() =>
                    {
                        OnPropertyChanged("SNMPv3");
                        OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => CurrentLockType));
                        OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => SNMPv3ValidationTooltip));
                        OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
                    });
                });
            }
        }

        /// <summary>
        /// Backing field changed only through SNMPv3State; no validation in this class reads it.
        /// </summary>
        private Boolean _SNMPv3State;
        public Boolean SNMPv3State
        {
            get { return _SNMPv3State; }
            set
            {
                _SNMPv3State = value;
                OnPropertyChanged("SNMPv3State");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// SNMPv3 User name
        /// </summary>
        public LabelValue SNMPv3UserName
        {
            get { return this.PLSnmpV3UserName.labelValue; }
            set
            {
                this.PLSnmpV3UserName.labelValue = value;
                OnPropertyChanged("SNMPv3UserName");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Minimum password length
        /// </summary>
        public LabelValue MinimumPasswordLength
        {
            get { return this.PLSnmpV3MinPasswordLength.labelValue; }
            set
            {
                this.PLSnmpV3MinPasswordLength.labelValue = value;
                OnPropertyChanged("MinimumPasswordLength");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Password complexity
        /// </summary>
        public LabelValue PasswordComplexity
        {
            get { return this.PLSnmpV3PasswordComplexity.labelValue; }
            set
            {
                this.PLSnmpV3PasswordComplexity.labelValue = value;
                OnPropertyChanged("PasswordComplexity");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Lets outside code raise a change notification for any property name, for example after
        /// changing a LabelValue's value in place where no setter runs.
        /// </summary>
        public void ManualNotifyPropertyChanged(String propertyname)
        {
            OnPropertyChanged(propertyname);
        }

        /// <summary>
        /// Authentication passphrase
        /// </summary>
        private String _AuthenticationPassphrase;
        /// <summary>
        /// This passphrase and PrivacyPassphrase below are separate fields; IsValid checks the
        /// Authentication and Privacy pairs instead.
        /// </summary>
        public String AuthenticationPassphrase
        {
            get { return _AuthenticationPassphrase; }
            set
            {
                _AuthenticationPassphrase = value;
                OnPropertyChanged("AuthenticationPassphrase");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// PrivacyPassphrase
        /// </summary>
        private String _PrivacyPassphrase;
        public String PrivacyPassphrase
        {
            get { return _PrivacyPassphrase; }
            set
            {
                _PrivacyPassphrase = value;
                OnPropertyChanged("PrivacyPassphrase");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Encryption algorithms
        /// </summary>
        public LabelValue EncryptionAlgorithms
        {
            get { return this.PLSnmpV3EncryptionAlgorithms.labelValue; }
            set
            {
                this.PLSnmpV3EncryptionAlgorithms.labelValue = value;
                OnPropertyChanged("EncryptionAlgorithms");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Account lockout
        /// </summary>
        public LabelValue Accountlockout
        {
            get { return this.PLSnmpV3AccountLockout.labelValue; }
            set
            {
                this.PLSnmpV3AccountLockout.labelValue = value;
                OnPropertyChanged("Accountlockout");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Maximum attempts
        /// </summary>
        public LabelValue Maximumattempts
        {
            get { return this.PLSnmpV3MaximumAttempts.labelValue; }
            set
            {
                this.PLSnmpV3MaximumAttempts.labelValue = value;
                OnPropertyChanged("Maximumattempts");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Reset attempts after
        /// </summary>
        public LabelValue Resetattemptsafter
        {
            get { return this.PLSnmpV3ResetAttempts.labelValue; }
            set
            {
                this.PLSnmpV3ResetAttempts.labelValue = value;
                OnPropertyChanged("Resetattemptsafter");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Lockout duration
        /// </summary>
        public LabelValue Lockoutduration
        {
            get { return this.PLSnmpV3LockoutDuration.labelValue; }
            set
            {
                this.PLSnmpV3LockoutDuration.labelValue = value;
                OnPropertyChanged("Lockoutduration");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Authentication1/2 and Privacy1/2 hold the entry and confirmation boxes for each
        /// passphrase; IsValid requires each pair to pass its rule and be equal before copying it
        /// to the policy item.
        /// </summary>
        private String _Authentication1;
        public String Authentication1
        {
            get { return _Authentication1; }
            set
            {
                _Authentication1 = value;
                OnPropertyChanged("Authentication1");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        private String _Authentication2;
        public String Authentication2
        {
            get { return _Authentication2; }
            set
            {
                _Authentication2 = value;
                OnPropertyChanged("Authentication2");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        private String _Privacy1;
        public String Privacy1
        {
            get { return _Privacy1; }
            set
            {
                _Privacy1 = value;
                OnPropertyChanged("Privacy1");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        private String _Privacy2;
        public String Privacy2
        {
            get { return _Privacy2; }
            set
            {
                _Privacy2 = value;
                OnPropertyChanged("Privacy2");
                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        #region PuttingControl
        #region idsnmpv3
        /// <summary>
        /// Policy items for each SNMP v3 setting, filled once in the constructor and shared with
        /// the dictionary passed in.
        /// </summary>
        private PolicyConfigItem_PolicyLabel PLSnmpV3;

        private PolicyConfigItem_PolicyLabel PLSnmpV3Credentials;

        private PolicyConfigItem_PolicyLabel PLSnmpV3UserName;

        private PolicyConfigItem_PolicyLabel PLSnmpV3MinPasswordLength;

        private PolicyConfigItem_PolicyLabel PLSnmpV3PasswordComplexity;

        private PolicyConfigItem_PolicyLabel PLSnmpV3AuthPassphrase;

        private PolicyConfigItem_PolicyLabel PLSnmpV3PrivacyPassphrase;

        private PolicyConfigItem_PolicyLabel PLSnmpV3EncryptionAlgorithms;

        private PolicyConfigItem_PolicyLabel PLSnmpV3AccountLockout;

        private PolicyConfigItem_PolicyLabel PLSnmpV3MaximumAttempts;

        private PolicyConfigItem_PolicyLabel PLSnmpV3ResetAttempts;

        private PolicyConfigItem_PolicyLabel PLSnmpV3LockoutDuration;
        #endregion idsnmp
        #endregion
        #endregion

        #region ValidationRule

        /// <summary>
        /// Reading this property can change state: a passing passphrase pair is written into the
        /// policy item on each read.
        /// </summary>
        public override Boolean IsValid
        {
            get
            {
                //< if it's disabled the rule doesn't matter (will pass)
                if (Boolean.Parse(this.SNMPv3.value.ToString()) == false)
                {
                    return true;
                }
                Boolean lockoutValid = false;
                // With account lockout off, the maximum attempts, reset and duration values are
                // not checked at all.
                if (Boolean.Parse(this.Accountlockout.value.ToString()) == false)
                {
                    lockoutValid = true;
                }
                else
                {
                    Boolean resetValid = true;
                    // The reset-versus-duration comparison runs only when both values are present;
                    // if either is null or empty, resetValid stays true and the separate rules
                    // decide.
                    if (String.IsNullOrEmpty(Convert.ToString(Resetattemptsafter.value)) == false && String.IsNullOrEmpty(Convert.ToString(Lockoutduration.value)) == false)
                    {
                        int resetAttempt = 0, lockoutDuration = 0;
                        // A value that fails TryParse becomes 0; for example reset "abc" and
                        // duration "5" compare as 0 > 5, so resetValid stays true.
                        Int32.TryParse(Resetattemptsafter.value.ToString(), out resetAttempt);
                        Int32.TryParse(Lockoutduration.value.ToString(), out lockoutDuration);

                        // The reset window may not exceed the lockout duration; for example reset
                        // 30 with duration 10 gives false, and 10 with 10 passes.
                        if (resetAttempt > lockoutDuration)
                        {
                            resetValid = false;
                        }
                    }
                    // Each lockout value goes through its own validation rule, with null passed as
                    // the culture; && stops at the first rule that fails.
                    lockoutValid = new IXVEVO.SCCM.PolicyManagement.ValidationRule.PLSnmpV3MaximumAttemptsValidationRule().Validate(Maximumattempts.value, null).IsValid &&
                                    new IXVEVO.SCCM.PolicyManagement.ValidationRule.PLSnmpV3ResetAttemptsValidationRule().Validate(Resetattemptsafter.value, null).IsValid &&
                                    new IXVEVO.SCCM.PolicyManagement.ValidationRule.PLSnmpV3LockoutDurationValidationRule().Validate(Lockoutduration.value, null).IsValid && resetValid;
                }

                // Both boxes run through the same rule and must then be equal as strings, so "abc"
                // and "ABC" fail even if each passes the rule alone.
                Boolean authenticationValid = new IXVEVO.SCCM.PolicyManagement.ValidationRule.PLSnmpV3AuthPassphraseValidationRule().Validate(Authentication1, null).IsValid &&
                                                new IXVEVO.SCCM.PolicyManagement.ValidationRule.PLSnmpV3AuthPassphraseValidationRule().Validate(Authentication2, null).IsValid &&
                                                (Authentication1 == Authentication2);

                if (authenticationValid == true)
                {
                    // Only a confirmed, rule-passing passphrase reaches the policy item; a
                    // mismatched pair leaves the stored value as it was.
                    PLSnmpV3AuthPassphrase.labelValue.value = Authentication1;
                }

                Boolean privacyValid = new IXVEVO.SCCM.PolicyManagement.ValidationRule.PLSnmpV3PrivacyPassphraseValidationRule().Validate(Privacy1, null).IsValid &&
                                        new IXVEVO.SCCM.PolicyManagement.ValidationRule.PLSnmpV3PrivacyPassphraseValidationRule().Validate(Privacy2, null).IsValid &&
                                        (Privacy1 == Privacy2);

                if (privacyValid == true)
                {
                    PLSnmpV3PrivacyPassphrase.labelValue.value = Privacy1;
                }

                // The group is valid only when user name, minimum length, both passphrase pairs
                // and the lockout block all pass; when the protocol value is off the method
                // returned true earlier.
                return new IXVEVO.SCCM.PolicyManagement.ValidationRule.PLSnmpV3UserNameValidationRule().Validate(SNMPv3UserName.value, null).IsValid &&
                        new IXVEVO.SCCM.PolicyManagement.ValidationRule.PLSnmpV3MinPasswordLengthValidationRule().Validate(MinimumPasswordLength.value, null).IsValid &&
                        authenticationValid &&
                        privacyValid &&
                        lockoutValid;
            }
        }

        #endregion

        /// <summary>
        /// Sets SNMPv3 on when the SNMPv1/v2 group is included and its access is not read/write.
        /// Needs SNMPv1VM to be assigned before it is called.
        /// </summary>
        public Boolean check_relatedVM_item()
        {
            // Enum.Parse without ignoreCase, so the SNMPv1/v2 access value must match an
            // SNMPV1Access name exactly, or this throws; the same holds in updateRelatedVM.
            SNMPV1Access snmpV1Access = (SNMPV1Access)Enum.Parse(typeof(SNMPV1Access), SNMPv1VM.SNMPv1.value.ToString());

            if (SNMPv1VM.IsChecked == true
                && snmpV1Access != SNMPV1Access.readwrite)
            {
                // Writes the value on the existing LabelValue rather than through the SNMPv3
                // setter, so no change notification is raised here.
                this.SNMPv3.value = true;
                return true;
            }
            return false;
        }

        public void updateRelatedVM()
        {
            // Needs SNMPv1VM assigned, since it is read before any check.
            SNMPV1Access snmpV1Access = (SNMPV1Access)Enum.Parse(typeof(SNMPV1Access), SNMPv1VM.SNMPv1.value.ToString());

            // SNMPv3 is being removed while SNMPv1/v2 is included but not read/write. Answering "No"
            // restores SNMPv3 by setting IsChecked, which calls this method again.
            if (SNMPv1VM.IsChecked == true
                  && snmpV1Access != SNMPV1Access.readwrite
                  && this.IsChecked == false)
            {
                MUIManager mUIManager = MUIManager.Instance;
                string confirm_message;
                // The dialog text is built from three localized strings of one resource key:
                // display text and help text joined directly, then a newline and the question.
                confirm_message = mUIManager.GetString("idsnmpv3confirmremovewarn", "{0}displaytext") + mUIManager.GetString("idsnmpv3confirmremovewarn", "{0}helptext") + "\n" + mUIManager.GetString("idsnmpv3confirmremovewarn", "{0}questiontext");
                var commonDialog = new IXVEVO.SCCM.Asset.CommonDialog(IXVEVO.SCCM.Asset.CommonDialog.CommonDialogType.WarningIcon, "Policy Validation Error",
                                                                         confirm_message
                                                                         , "Yes", "No");
                Boolean? result = commonDialog.ShowDialog();
                // Only an explicit false result re-includes SNMPv3; true or null leaves the group
                // excluded.
                if (result == false)
                {
                    this.IsChecked = true;
                }
            }

            // Second check, run even after the first dialog: SNMP v3 protocol off and the
            // SNMPv1/v2 group not included.
            if (Boolean.Parse(this.SNMPv3.value.ToString()) == false
                && SNMPv1VM.IsChecked == false)
            {
                MUIManager mUIManager = MUIManager.Instance;
                string confirm_message;
                confirm_message = mUIManager.GetString("idsnmpv1ignoredwarn", "{0}displaytext") + mUIManager.GetString("idsnmpv1ignoredwarn", "{0}helptext") + "\n" + mUIManager.GetString("idsnmpv1ignoredwarn", "{0}questiontext");
                var commonDialog = new IXVEVO.SCCM.Asset.CommonDialog(IXVEVO.SCCM.Asset.CommonDialog.CommonDialogType.WarningIcon, "Policy Validation Error",
                                                                         confirm_message
                                                                          , "Yes", "No");
                Boolean? result = commonDialog.ShowDialog();
                // Only true includes the SNMPv1/v2 group again; false or null leaves both off.
                if (result == true) //if choose yes , then snmpv1 is desired.
                {
                    this.SNMPv1VM.IsChecked = true;
                }
            }
        }
    }
}
