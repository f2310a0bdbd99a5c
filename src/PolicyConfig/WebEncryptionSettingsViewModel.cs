/*
 * Presents a single policy-label entry from a shared configuration dictionary as one bindable
 * settings group. Each property reads that entry's string fields and parses them into bool or enum
 * values, and each setter writes a formatted string back and raises a change notification. Every
 * view model given the same dictionary edits the same entry object.
 */
using System;
using System.Collections.Generic;
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.Asset.ViewModel;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.HPSMInterface.ENUM;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    public class WebEncryptionSettingsViewModel : PolicyConfigurationGroupViewModel
    {
        /// <summary>
        /// The entry is taken from the dictionary in the constructor and never replaced, so every
        /// property here reads and writes this one entry.
        /// </summary>
        PolicyConfigItem_PolicyLabel PLWebEncryptionSettings;

        public override bool IsChecked
        {
            get
            {
                // bool.Parse ignores case, so "True" or "true" works, but any other text throws
                // FormatException.
                return bool.Parse(PLWebEncryptionSettings.Include);
            }
            set
            {
                string boolStr = value ? bool.TrueString.ToLower() : bool.FalseString.ToLower();
                // Valid and Include are always set to the same value, "true" or "false", because
                // the lower-cased TrueString or FalseString is used.
                PLWebEncryptionSettings.Valid = PLWebEncryptionSettings.Include = boolStr;
                OnPropertyChanged("IsChecked");
            }
        }

        public override SeverityType Severity
        {
            get
            {
                // Parsing ignores case and also accepts a numeric string; a name that matches no
                // member throws ArgumentException.
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLWebEncryptionSettings.Severity, true);
            }
            set
            {
                // The stored value is the enum member name, which the getter parses back.
                PLWebEncryptionSettings.Severity = value.ToString();
                OnPropertyChanged("Severity");
            }
        }

        public override RemediationType Remediation
        {
            get
            {
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLWebEncryptionSettings.Remediation, true);
            }
            set
            {
                PLWebEncryptionSettings.Remediation = value.ToString();
                OnPropertyChanged("Remediation");
            }
        }

        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLWebEncryptionSettings.UnsupportedBehavior, true);
            }
            set
            {
                PLWebEncryptionSettings.UnsupportedBehavior = value.ToString();
                OnPropertyChanged("Unsupported");
            }
        }

        public LabelValue WebEncryptionSettings
        {
            get
            {
                // An empty value is replaced with the loader's default on read, so this getter
                // writes to the model. A null value is replaced the same way.
                if (string.IsNullOrEmpty(Convert.ToString(PLWebEncryptionSettings.labelValue.value)))
                {
                    PLWebEncryptionSettings.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLWebEncryptionSettings].DefaultValue;
                }
                return PLWebEncryptionSettings.labelValue;
            }
            set
            {
                PLWebEncryptionSettings.labelValue = value;
                OnPropertyChanged("WebEncryptionSettings");
            }
        }

        public WebEncryptionSettingsViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            GroupName = "Web Encryption Settings";
            // The dictionary indexer throws KeyNotFoundException if this key is absent, so this
            // group cannot be built from a dictionary without it.
            this.PLWebEncryptionSettings = configurationDictionary[PolicyConfigurationKeys.PLWebEncryptionSettings];
        }

        public override bool IsValid
        {
            get
            {
                // This group reports valid whatever its fields hold.
                return true;
            }
        }
    }
}
