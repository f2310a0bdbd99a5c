/*
 * Presents the Telnet policy label, taken from a shared configuration dictionary, as a group view
 * model whose properties read and write straight through to that label's text fields. The Telnet
 * setting falls back to a loaded default when empty. The lock icon and tooltip are derived from
 * that setting, so setting Telnet also announces changes to both.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.PolicyManagement.Converter;


namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    public class TelnetViewModel : PolicyConfigurationGroupViewModel
    {
        /// <summary>
        /// Set once in the constructor; every property below dereferences it.
        /// </summary>
        PolicyConfigItem_PolicyLabel PLTelnet;

        public override bool IsChecked
        {
            // bool.Parse needs Include to hold true or false in any casing; any other text throws
            // FormatException.
            get { return bool.Parse(PLTelnet.Include); }
            set
            {
                // Writes the same lower-case text to both Include and Valid, so checking the group
                // also marks it valid, and unchecking marks it invalid.
                string isChecked = value ? bool.TrueString.ToLower() : bool.FalseString.ToLower();
                PLTelnet.Valid = PLTelnet.Include = isChecked;
                OnPropertyChanged("IsChecked");
            }
        }

        public override SeverityType Severity
        {
            get
            {
                // Parsed with ignoreCase true, so stored text in any casing maps back; the setter
                // stores the enum member's own name.
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLTelnet.Severity, true);
            }
            set
            {
                PLTelnet.Severity = value.ToString();
                OnPropertyChanged("Severity");
            }
        }

        public override RemediationType Remediation
        {
            get
            {
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLTelnet.Remediation, true);
            }
            set
            {
                PLTelnet.Remediation = value.ToString();
                OnPropertyChanged("Remediation");
            }
        }

        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLTelnet.UnsupportedBehavior, true);
            }
            set
            {
                // Stored lower-cased, unlike Severity and Remediation; the case-insensitive parse
                // in the getter still reads it back.
                PLTelnet.UnsupportedBehavior = value.ToString().ToLower();
                OnPropertyChanged("Unsupported");
            }
        }

        public LabelValue Telnet
        {
            get
            {
                // Convert.ToString turns null into an empty string, so both a null and an empty
                // value are replaced by the default. Reading this property can therefore change
                // the underlying label.
                if (string.IsNullOrEmpty(Convert.ToString(PLTelnet.labelValue.value)))
                {
                    PLTelnet.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLTelnet].DefaultValue;
                }
                return PLTelnet.labelValue;
            }
            set
            {
                PLTelnet.labelValue = value;

                // TelnetLockType and TelnetLockTypeTooltip are computed from Telnet.value and have
                // no setters, so their changes are announced here.
                OnPropertyChanged("Telnet");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => TelnetLockType));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => TelnetLockTypeTooltip));
            }
        }

        public TelnetViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            this.GroupName = "Telnet";
            // The dictionary indexer throws KeyNotFoundException when the key is missing.
            PLTelnet = configurationDictionary[PolicyConfigurationKeys.PLTelnet];
        }

        public LockType TelnetLockType
        {
            get
            {
                // Convert.ToBoolean gives Red for true or the text true in any casing, and Green
                // for false; text that is not a boolean throws FormatException.
                if (Convert.ToBoolean(Telnet.value))
                    return LockType.Red;

                return LockType.Green;
            }
        }

        public string TelnetLockTypeTooltip
        {
            get
            {
                if (Convert.ToBoolean(Telnet.value))
                    return "This protocol does not protect user credentials. Disable Telnet to provide a more secure policy.";

                return "Telnet is a configuration and information protocol that allows you to configure a device from a console directly on the device.";
            }
        }

        /// <summary>
        /// Always true, whatever the label holds.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return true;
            }
        }
    }
}
