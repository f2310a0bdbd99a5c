/*
 * Exposes the remote firmware upgrade setting, stored under the PLRfuUpgrade key, as a bindable
 * policy group. The include flag, severity, remediation, unsupported behaviour and value are all
 * kept as strings on one config item. Each property reads and writes that item directly, and each
 * setter raises its own change notification. Reading the value fills in a loader default when it
 * is empty. The lock colour and tooltip are derived from the value, so setting the value also
 * notifies both of them.
 */
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.Asset.ViewModel;
using IXVEVO.SCCM.HPSMInterface;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.PolicyManagement.Converter;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    public class RemoteFirmwareUpgradeViewModel : PolicyConfigurationGroupViewModel
    {
        /// <summary>
        /// The only state of this view model; every property below reads from and writes to this
        /// item's fields.
        /// </summary>
        private PolicyConfigItem_PolicyLabel PLRfuUpgrade;

        public RemoteFirmwareUpgradeViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            GroupName = "Remote Firmware Upgrade";
            // Dictionary indexing throws KeyNotFoundException if the caller's dictionary lacks the
            // PLRfuUpgrade entry, so construction fails rather than yielding a half-built group.
            PLRfuUpgrade = configurationDictionary[PolicyConfigurationKeys.PLRfuUpgrade];
        }
        #region Include

        public override bool IsChecked
        {
            get
            {
                // Boolean.Parse accepts "true" or "false" in any case with surrounding whitespace.
                // Any other text throws FormatException, and null throws ArgumentNullException.
                return Boolean.Parse(PLRfuUpgrade.Include);
            }
            set
            {
                string boolTranslation = value ? "true" : "false";
                // Valid and Include are set to the same string, so unchecking the group also marks
                // it invalid.
                PLRfuUpgrade.Valid = PLRfuUpgrade.Include = boolTranslation;
                OnPropertyChanged("IsChecked");
            }
        }

        #endregion
        #region Severity

        public override SeverityType Severity
        {
            get
            {
                // Parsing ignores case, so "high" and "High" both work, but text that is not a
                // SeverityType member name or number throws ArgumentException.
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLRfuUpgrade.Severity,true);
            }
            set
            {
                PLRfuUpgrade.Severity = value.ToString();
                OnPropertyChanged("Severity");
            }
        }

        #endregion
        #region Remediation

        public override RemediationType Remediation
        {
            get
            {
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLRfuUpgrade.Remediation,true);
            }
            set
            {
                PLRfuUpgrade.Remediation = value.ToString();
                OnPropertyChanged("Remediation");
            }
        }

        #endregion
        #region Unsupport

        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLRfuUpgrade.UnsupportedBehavior,true);
            }
            set
            {
                // Unlike severity and remediation, this is stored in lower case. The getter still
                // reads it back because Enum.Parse is called with ignoreCase true.
                PLRfuUpgrade.UnsupportedBehavior = value.ToString().ToLower();
                OnPropertyChanged("Unsupported");
            }
        }

        #endregion
        #region Value

        public LabelValue RemoteFirmwareUpgrade
        {
            get
            {
                // Convert.ToString turns a null value into an empty string, so both null and ""
                // trigger the default. The default is written into the item, which makes this
                // getter a mutating read.
                if (String.IsNullOrEmpty(Convert.ToString(PLRfuUpgrade.labelValue.value)))
                {
                    PLRfuUpgrade.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLRfuUpgrade].DefaultValue;
                }
                return PLRfuUpgrade.labelValue;
            }
            set
            {
                // The lock type and tooltip depend on this value, so both are notified here.
                // Without these calls, bindings would keep showing the old colour and text.
                PLRfuUpgrade.labelValue = value; OnPropertyChanged("RemoteFirmwareUpgrade");
                OnPropertyChanged(IXVEVO.SCCM.Asset.ViewModel.ViewModelBase.MemberInfoGetting.GetMemberName(() => RemoteFirmwareUpgradeLockType));
                OnPropertyChanged(IXVEVO.SCCM.Asset.ViewModel.ViewModelBase.MemberInfoGetting.GetMemberName(() => RemoteFirmwareUpgradeLockTypeTooltip));
            }
        }

        public LockType RemoteFirmwareUpgradeLockType
        {
            get
            {
                // Goes through the RemoteFirmwareUpgrade getter, so an empty value gets its
                // default first. A string value other than "true" or "false" throws
                // FormatException. Enabled upgrade gives Red and disabled gives Green.
                if (Convert.ToBoolean(this.RemoteFirmwareUpgrade.value))
                {
                    return LockType.Red;
                }
                else
                    return LockType.Green;
            }
        }

        public string RemoteFirmwareUpgradeLockTypeTooltip
        {
            get
            {
                // Uses the same true/false test as the lock type, so the tooltip text always
                // agrees with the colour shown.
                if (Convert.ToBoolean(this.RemoteFirmwareUpgrade.value))
                {
                    return "Allows a device to be remotely upgraded. This is not a recommended policy setting.";
                }
                else
                    return "Allows a device to be remotely upgraded. Disabling remote upgrade is a more secure setting (unless an upgrade is in progress).";
            }
        }

        #endregion

        /// <summary>
        /// No field of this group is checked, so the group always reports itself valid.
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
