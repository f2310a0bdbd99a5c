/*
 * Binds one policy group to four policy label items: the SNMP v1/v2 access level, the get and set
 * community names, and the default-community flag. The IsChecked, Severity, Remediation and
 * Unsupported setters write the same text to all four items, while their getters read only the
 * access-level item. Changing the access level, or excluding the group, can open a Yes/No dialog
 * that works with SNMPv3VM, so that property must be assigned before those setters run. Each
 * community name is typed twice, and the pair is copied into its item only when IsValid is read
 * and both entries pass their rule and match.
 */
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.Asset;
using IXVEVO.SCCM.Asset.ViewModel;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using IXVEVO.SCCM.HPSMInterface.Resources;
using IXVEVO.SCCM.PolicyManagement.Converter;
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.PolicyManagement.ValidationRule;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    public class SNMPv1v2ViewModel : PolicyConfigurationGroupViewModel
    {

        /// <summary>
        /// Captured in the constructor, so it is the thread that built this object; the SNMPv1
        /// setter marshals its change notifications back onto it from a background task.
        /// </summary>
        private readonly Dispatcher _Dispatcher;
        /// <summary>
        /// The four items are fetched from the dictionary given to the constructor, and every
        /// setter here writes straight into them.
        /// </summary>
        private PolicyConfigItem_PolicyLabel PLSnmpV1;
        private PolicyConfigItem_PolicyLabel PLGetCommunityName;
        private PolicyConfigItem_PolicyLabel PLSetCommunityName;
        private PolicyConfigItem_PolicyLabel PLDefaultCommunityName;

        /// <summary>
        /// Not set by the constructor, yet the tooltip, the SNMPv1 setter, updateRelatedVM and
        /// check_relatedVM_item all dereference it.
        /// </summary>
        public SNMPv3ViewModel SNMPv3VM { get; set; }

        /// <summary>
        /// The last access level this object saw; the SNMPv1 setter compares it with the new level
        /// to detect a move away from readwrite.
        /// </summary>
        SNMPV1Access _OldSNMPV1Access;

        public string SNMPValidationTooltip
        {
            get
            {
                // Warnings are gathered first, and a general hint is used only when there are
                // none, so the result is never null. Example: disable with SNMPv3 not included
                // gives both warnings joined by CRLF; readonly with SNMPv3 included gives the
                // "desired setting" hint; readwrite always gives the "consider SNMPv3" hint.
                string tooltip = null;
                // Enum.Parse is called without ignoreCase, so the stored value must match an
                // SNMPV1Access name exactly or this throws.
                SNMPV1Access snmpV1Access = (SNMPV1Access)Enum.Parse(typeof(SNMPV1Access), PLSnmpV1.labelValue.value.ToString());
                if (snmpV1Access != SNMPV1Access.readwrite)
                {
                    if (snmpV1Access == SNMPV1Access.disable)
                    {
                        tooltip += "SNMPv1/v2:SNMPv1/v2 is disabled. Communication with devices that don't support SNMPv3 will fail.";
                    }
                    if (!SNMPv3VM.IsChecked)
                    {
                        if (!string.IsNullOrEmpty(tooltip))
                        {
                            tooltip += "\r\n";
                        }
                        tooltip += "SNMPv1/v2:SNMPv3 is not included and SNMPv1 is not in Read Write mode. Remediation will fail if SNMPv3 is not enabled on the device.";
                    }
                }

                if (string.IsNullOrEmpty(tooltip))
                {
                    if (snmpV1Access == SNMPV1Access.disable || snmpV1Access == SNMPV1Access.@readonly)
                    {
                        tooltip += "SNMPv1/v2 is an unsecure protocol.Read only or Disable is the desired setting for SNMPv1/v2.";
                    }
                    else
                    {
                         tooltip += "SNMPv1/v2 is an unsecure protocol.Consider using SNMPv3 instead, or using SNMPv1/v2 in read mode only.";
                    }

                }

                return tooltip;
            }
        }

        #region ViewModelBase
        public override bool IsChecked
        {
            //set SNMPv1 Include or not
            set
            {
                // Stores lowercase "true"/"false"; the getter's Boolean.Parse accepts either case.
                string includeText = value ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower();


                PLSnmpV1.Valid = PLSnmpV1.Include = includeText;
                PLGetCommunityName.Valid = PLGetCommunityName.Include = includeText;
                PLSetCommunityName.Valid = PLSetCommunityName.Include = includeText;
                PLDefaultCommunityName.Valid = PLDefaultCommunityName.Include = includeText;

                // Can show a dialog whose No answer re-enters this setter with true, so the
                // notifications below may be raised twice, inner call first.
                updateRelatedVM();

                base.OnPropertyChanged("IsChecked");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));
            }
            get
            {
                // Only the access-level item decides the group's checked state; the other three
                // items are assumed to stay in step through the setter.
                return Boolean.Parse(PLSnmpV1.Include);
            }
        }


        public override SeverityType Severity
        {
            get
            {

                // Parsed with ignoreCase true, so stored text such as "high" or "HIGH" maps to the
                // same member.
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLSnmpV1.Severity, true);
            }
            set
            {
                string severityText = value.ToString();
                PLSnmpV1.Severity = severityText;
                PLGetCommunityName.Severity = severityText;
                PLSetCommunityName.Severity = severityText;
                PLDefaultCommunityName.Severity = severityText;

                base.OnPropertyChanged("Severity");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));
            }
        }
        //remediation
        public override RemediationType Remediation
        {
            get
            {
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLSnmpV1.Remediation, true);
            }
            set
            {

                string remediationText = value.ToString();
                PLSnmpV1.Remediation = remediationText;
                PLGetCommunityName.Remediation = remediationText;
                PLSetCommunityName.Remediation = remediationText;
                PLDefaultCommunityName.Remediation = remediationText;

                base.OnPropertyChanged("Remediation");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));
            }
        }

        //unsupport
        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLSnmpV1.UnsupportedBehavior, true);
            }
            set
            {

                string unsupportedText = value.ToString();
                PLSnmpV1.UnsupportedBehavior = unsupportedText;
                PLGetCommunityName.UnsupportedBehavior = unsupportedText;
                PLSetCommunityName.UnsupportedBehavior = unsupportedText;
                PLDefaultCommunityName.UnsupportedBehavior = unsupportedText;

                base.OnPropertyChanged("Unsupported");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));
            }

        }
        #endregion

        /// <summary>
        /// Only readwrite gives Orange; readonly, disable and any other defined level give Green.
        /// </summary>
        public LockType CurrentLockType
        {
            get
            {
                switch ((SNMPV1Access)Enum.Parse(typeof(SNMPV1Access), PLSnmpV1.labelValue.value.ToString()))
                {
                    case SNMPV1Access.@readonly:
                        return LockType.Green;
                    case SNMPV1Access.disable:
                        return LockType.Green;
                    case SNMPV1Access.readwrite:
                        return LockType.Orange;
                    default:
                        return LockType.Green;
                }
            }
        }

        public LabelValue SNMPv1
        {
            set
            {
                // Parsed before storing, so an unparsable value throws and leaves the item
                // unchanged.
                SNMPV1Access snmpV1Access = (SNMPV1Access)Enum.Parse(typeof(SNMPV1Access), value.value.ToString());
                PLSnmpV1.labelValue = value;
                #region support validate
                // The dialog appears only on a transition from readwrite to another level while
                // SNMPv3 is not included; staying on readonly or disable does not prompt again.
                if (snmpV1Access != SNMPV1Access.readwrite && this._OldSNMPV1Access == SNMPV1Access.readwrite && !SNMPv3VM.IsChecked)
                {
                    MUIManager muiManager = MUIManager.Instance;
                    string remindmessage = muiManager.GetString("idsnmpv3ignoredwarn", "{0}displaytext") + muiManager.GetString("idsnmpv3ignoredwarn", "{0}helptext") + muiManager.GetString("idsnmpv3ignoredwarn", "{0}questiontext");
                    remindmessage = remindmessage.Replace("Manager", "Plug-in");
                    CommonDialog dialog = new CommonDialog(CommonDialog.CommonDialogType.YesNo, "Policy Validation Error", remindmessage, "Yes", "No");
                    // ShowDialog returns a nullable bool, so a dialog closed without an answer
                    // (null) is treated like Yes and includes SNMPv3.
                    if (dialog.ShowDialog() != false)
                    {
                        SNMPv3VM.IsChecked = true;
                    }
                }
                #endregion
                // Re-read from the stored item; this equals snmpV1Access and becomes the baseline
                // for the next transition check.
                this._OldSNMPV1Access = (SNMPV1Access)Enum.Parse(typeof(SNMPV1Access), PLSnmpV1.labelValue.value.ToString());

                // The setter returns before any of these notifications fire; they run on the
                // constructing thread after roughly 10 ms, via a background task that blocks on
                // the delay and then uses Dispatcher.Invoke.
                Task.Factory.StartNew(() =>
                {
                    Task.Delay(10).Wait();
                    this._Dispatcher.Invoke(() =>
                    {
                        base.OnPropertyChanged("SNMPv1");
                        base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => CurrentLockType));
                        base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => SNMPValidationTooltip));
                        base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsCommunityNameEnabled));
                        base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));
                    });
                });

            }
            get
            {
                // The getter has a side effect: an empty or null access value is replaced in the
                // item by the loaded default before being returned.
                if (string.IsNullOrEmpty(Convert.ToString(PLSnmpV1.labelValue.value)))
                {
                    PLSnmpV1.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLSnmpV1].DefaultValue;
                }
                return PLSnmpV1.labelValue;
            }
        }

        string _ReadCommunityName;
        public string ReadCommunityName
        {
            set
            {
                _ReadCommunityName = value;

                base.OnPropertyChanged("ReadCommunityName");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));

            }
            get
            {
                return _ReadCommunityName;
            }

        }
        string _ReadWriteCommunityName;
        public string ReadWriteCommunityName
        {
            set
            {
                _ReadWriteCommunityName = value;

                base.OnPropertyChanged("ReadWriteCommunityName");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));
            }
            get
            {
                return _ReadWriteCommunityName;
            }
        }



        public LabelValue EnableDefaultSNMPv1v2
        {
            get
            {

                // Like the SNMPv1 getter, reading this fills an empty item value with the loaded
                // default.
                if (string.IsNullOrEmpty(Convert.ToString(PLDefaultCommunityName.labelValue.value)))
                {
                    PLDefaultCommunityName.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLDefaultCommunityName].DefaultValue;
                }
                return PLDefaultCommunityName.labelValue;
            }
            set
            {

                PLDefaultCommunityName.labelValue = value;

                base.OnPropertyChanged("EnableDefaultSNMPv1v2");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));

            }
        }

        public bool IsCommunityNameEnabled
        {
            get
            {
                // Community names stay editable for every level except disable.
                if ((SNMPV1Access)Enum.Parse(typeof(SNMPV1Access), PLSnmpV1.labelValue.value.ToString()) == SNMPV1Access.disable)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        int _SNMPv1v2;
        public int SNMPv1v2
        {
            set
            {
                _SNMPv1v2 = value;
                base.OnPropertyChanged("SNMPv1v2");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));
            }
            get
            {
                return _SNMPv1v2;
            }
        }
        /// <summary>
        /// Each name has an entry and a confirmation copy; IsValid accepts a name only when both
        /// copies pass the rule and are equal.
        /// </summary>
        string _Read_CommunityName1, _Read_CommunityName2;
        public string Read_CommunityName1
        {
            set
            {
                _Read_CommunityName1 = value;

                base.OnPropertyChanged("Read_CommunityName1");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));
            }
            get
            {
                return _Read_CommunityName1;
            }
        }

        public string Read_CommunityName2
        {
            set
            {
                _Read_CommunityName2 = value;


                base.OnPropertyChanged("Read_CommunityName2");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));
            }
            get
            {
                return _Read_CommunityName2;
            }
        }

        string _ReadWrite_CommunityName1, _ReadWrite_CommunityName2;
        public string ReadWrite_CommunityName1
        {
            set
            {
                _ReadWrite_CommunityName1 = value;
                base.OnPropertyChanged("ReadWrite_CommunityName1");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));
            }
            get
            {
                return _ReadWrite_CommunityName1;
            }
        }

        public string ReadWrite_CommunityName2
        {
            set
            {
                _ReadWrite_CommunityName2 = value;


                base.OnPropertyChanged("ReadWrite_CommunityName2");
                base.OnPropertyChanged(MemberInfoGetting.GetMemberName(() => this.IsValid));
            }
            get
            {
                return _ReadWrite_CommunityName2;
            }
        }


        public SNMPv1v2ViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            this._Dispatcher = Dispatcher.CurrentDispatcher;
            this.GroupName = "SNMP v1/v2";
            this.PLSnmpV1 = configurationDictionary[PolicyConfigurationKeys.PLSnmpV1];
            this.PLGetCommunityName = configurationDictionary[PolicyConfigurationKeys.PLGetCommunityName];
            this.PLSetCommunityName = configurationDictionary[PolicyConfigurationKeys.PLSetCommunityName];
            this.PLDefaultCommunityName = configurationDictionary[PolicyConfigurationKeys.PLDefaultCommunityName];

            // Both copies are seeded with the stored value, or empty when it is null, so the pair
            // starts out equal.
            this.Read_CommunityName1 = this.Read_CommunityName2 = this.PLGetCommunityName.labelValue.value != null ? this.PLGetCommunityName.labelValue.value.ToString() : string.Empty;
            this.ReadWrite_CommunityName1 = this.ReadWrite_CommunityName2 = this.PLSetCommunityName.labelValue.value != null ? this.PLSetCommunityName.labelValue.value.ToString() : string.Empty;

            // The access item must already hold a non-null, parsable value; ToString on null or a
            // bad name throws here.
            this._OldSNMPV1Access = (SNMPV1Access)Enum.Parse(typeof(SNMPV1Access), PLSnmpV1.labelValue.value.ToString());
        }



        /// <summary>
        /// Reading this property also writes validated community names into their items, so
        /// bindings that poll IsValid are what commit the names.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // Disabled access is valid at once, and no names are copied into the items in that
                // case. The SNMPv1 getter runs first, so an empty value is defaulted before the
                // comparison.
                if (!string.IsNullOrEmpty(SNMPv1.value.ToString()) && SNMPv1.value.ToString() == "disable")
                {
                    return true;
                }


                PLGetCommunityNameValidationRule readRule = new PLGetCommunityNameValidationRule();
                bool read1Valid = readRule.Validate(Read_CommunityName1, null).IsValid;
                bool read2Valid = readRule.Validate(Read_CommunityName2, null).IsValid;
                // Example: "abc" and "abc" that pass the rule give true; "abc" and "abd" give
                // false, and the stored get name is left as it was.
                bool ReadValid = (read1Valid && read2Valid && Read_CommunityName1 == Read_CommunityName2);

                if (ReadValid)
                {
                    PLGetCommunityName.labelValue.value = Read_CommunityName1;
                }

                PLSetCommunityNameValidationRule readWriteRule = new PLSetCommunityNameValidationRule();
                bool readWrite1Valid = readWriteRule.Validate(ReadWrite_CommunityName1, null).IsValid;
                bool readWrite2Valid = readWriteRule.Validate(ReadWrite_CommunityName2, null).IsValid;
                bool RWValid = (readWrite1Valid && readWrite2Valid && ReadWrite_CommunityName1 == ReadWrite_CommunityName2);


                if (RWValid)
                {
                    PLSetCommunityName.labelValue.value = ReadWrite_CommunityName1;
                }

                bool result = false;
                if (this.EnableDefaultSNMPv1v2.value != null)
                {
                    // TryParse leaves result false when the text is not a boolean, so an
                    // unreadable flag does not make the group valid.
                    Boolean.TryParse(this.EnableDefaultSNMPv1v2.value.ToString(), out result);
                }
                // An enabled default-community flag makes the group valid even when both name
                // pairs fail; this check comes after the copies above, so valid pairs are still
                // stored.
                return result || (ReadValid && RWValid);
            }
        }




        #region for V3/V1
        /// <summary>
        /// to test whether should recommend checking V3
        /// </summary>
        /// <returns></returns>
        public bool check_relatedVM_item()
        {
            // The SNMPv3 item value must hold "True" or "False" text; anything else makes bool.Parse throw.
            bool snmpV3Value = bool.Parse(SNMPv3VM.SNMPv3.value.ToString());
            // Read from the SNMPv3 view model alongside its included state and item value; all
            // three feed the decision below.
            bool snmpV3State = SNMPv3VM.SNMPv3State;

            // Fires only when SNMPv3 is included, its state is true and its item value is false;
            // in that case access is forced to readwrite.
            if (SNMPv3VM.IsChecked && snmpV3State && !snmpV3Value)
            {
                // This assigns the item value directly instead of using the SNMPv1 setter, so no
                // dialog opens and no change notifications are raised.
                SNMPv1.value = SNMPV1Access.readwrite;
                // Resetting the baseline to readwrite means a later move to readonly or disable
                // runs the SNMPv3 prompt in the SNMPv1 setter.
                this._OldSNMPV1Access = SNMPV1Access.readwrite;
                return true;
            }
            return false;
        }

        public void updateRelatedVM()
        {
            bool snmpV3Value = bool.Parse(SNMPv3VM.SNMPv3.value.ToString());

            // Prompts only when this group has just been excluded while SNMPv3 is included but its
            // item value is false.
            if (SNMPv3VM.IsChecked && !snmpV3Value && !this.IsChecked)
            {
                MUIManager muiManager = MUIManager.Instance;

                string remindmessage = muiManager.GetString("idsnmpv1confirmremovewarn", "{0}displaytext") + muiManager.GetString("idsnmpv1confirmremovewarn", "{0}helptext") + "\n" + muiManager.GetString("idsnmpv1confirmremovewarn", "{0}questiontext");
                CommonDialog dialog = new CommonDialog(CommonDialog.CommonDialogType.YesNo, "Policy Validation Error", remindmessage, "Yes", "No");
                // Only an explicit No re-includes the group; this goes through the IsChecked
                // setter, which calls this method again but finds IsChecked true and shows no
                // second dialog. A dialog closed without an answer keeps the exclusion.
                if (dialog.ShowDialog() == false)
                {
                    IsChecked = true;
                }
            }
        }
        #endregion
    }
}
