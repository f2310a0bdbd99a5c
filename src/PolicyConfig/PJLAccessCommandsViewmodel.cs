/*
 * Exposes the PJL device access commands policy item, found by key in the constructor's
 * dictionary, as typed properties for binding. Getters parse the item's stored strings into bool
 * or enum values, setters write strings back and raise change notifications. An empty label value
 * is replaced by the loader's default when read.
 */
using IXVEVO.SCCM.HPSMInterface.ENUM;
using IXVEVO.SCCM.PolicyManagement.Model;
using System;
using System.Collections.Generic;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// PJLAccessCommandsViewModel
    /// </summary>
    internal class PJLAccessCommandsViewModel : PolicyConfigurationGroupViewModel
    {
        /// <summary>
        /// The one item all properties work on, set once in the constructor.
        /// </summary>
        private Hpsm.Web.PolicyMgmt.PolicyConfigItem_PolicyLabel PLPjlDeviceAccessCommandsEnabled;


        public override bool IsChecked
        {
            get { return bool.Parse(PLPjlDeviceAccessCommandsEnabled.Include); }
            // Include and Valid always receive the same lowercase text; bool.Parse in the getter
            // throws if Include is null or not a boolean word.
            set { var valueString = value ? bool.TrueString.ToLower() : bool.FalseString.ToLower(); this.PLPjlDeviceAccessCommandsEnabled.Valid = this.PLPjlDeviceAccessCommandsEnabled.Include = valueString; OnPropertyChanged("IsChecked"); }
        }
        /// <summary>
        /// 优先级
        /// </summary>
        public override SeverityType Severity
        {
            // Case is ignored when parsing, and a name outside the enum throws ArgumentException.
            get { return (SeverityType)Enum.Parse(typeof(SeverityType), this.PLPjlDeviceAccessCommandsEnabled.Severity, true); }
            set { this.PLPjlDeviceAccessCommandsEnabled.Severity = value.ToString(); OnPropertyChanged("Severity"); }
        }



        /// <summary>
        /// 修补
        /// </summary>
        public override RemediationType Remediation
        {
            get { return (RemediationType)Enum.Parse(typeof(RemediationType), this.PLPjlDeviceAccessCommandsEnabled.Remediation, true); }
            set { this.PLPjlDeviceAccessCommandsEnabled.Remediation = value.ToString(); OnPropertyChanged("Remediation"); }
        }


        /// <summary>
        /// 不支持的方式
        /// </summary>
        public override UnsupportedBehaviorType Unsupported
        {
            get { return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), this.PLPjlDeviceAccessCommandsEnabled.UnsupportedBehavior, true); }
            // Unlike Severity and Remediation, this stores the name in lowercase; the
            // case-insensitive parse in the getter still reads it back, for example "Ignore"
            // stored as "ignore" parses to the same member.
            set { this.PLPjlDeviceAccessCommandsEnabled.UnsupportedBehavior = value.ToString().ToLower(); OnPropertyChanged("Unsupported"); }
        }


        public Hpsm.Web.PolicyMgmt.LabelValue PJLAccessCommands
        {
            get
            {
                // A null or empty value falls back to the default.
                if (string.IsNullOrEmpty(Convert.ToString(PLPjlDeviceAccessCommandsEnabled.labelValue.value)))
                {
                    // The default is written into the item itself, so the getter changes state
                    // without raising PropertyChanged.
                    this.PLPjlDeviceAccessCommandsEnabled.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLPjlDeviceAccessCommandsEnabled].DefaultValue;
                }
                return this.PLPjlDeviceAccessCommandsEnabled.labelValue;
            }
            set { this.PLPjlDeviceAccessCommandsEnabled.labelValue = value; OnPropertyChanged("PJLAccessCommands"); }
        }


        public PJLAccessCommandsViewModel(Dictionary<string, Hpsm.Web.PolicyMgmt.PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            this.GroupName = "PJL Access Commands";
            // Throws KeyNotFoundException if the dictionary lacks this key.
            this.PLPjlDeviceAccessCommandsEnabled = configurationDictionary[PolicyConfigurationKeys.PLPjlDeviceAccessCommandsEnabled];
        }


        /// <summary>
        /// Always true; the group performs no validation of its values.
        /// </summary>
        public override bool IsValid { get { return true; } }
    }
}
