/*
 * Binds policy configuration items (a file system password, FTP print, FTP firmware update, the
 * PLIpx item and a PJL password) to a settings view, each reading and writing the string fields of
 * a PolicyConfigItem_PolicyLabel looked up by key in a shared dictionary. Getters parse the stored
 * text: Include as a bool, and Severity, Remediation and UnsupportedBehavior as enums ignoring
 * case. Setters write text back and raise change notices, often for IsValid as well. Password view
 * models keep two entries and copy the first into the backend value only when IsValid is read and
 * both entries pass validation and match. Some view models hold a related view model in a public
 * property that the constructors leave unset, and use modal dialogs to keep paired settings in
 * step: FTP print and FTP firmware update offer to match each other, and including the PJL
 * password may pull TCP/IP printing into the policy.
 */
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.PolicyManagement.Converter;
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.PolicyManagement.ValidationRule;
using System;
using System.Collections.Generic;
using IXVEVO.SCCM.Asset;
using IXVEVO.SCCM.Asset.ViewModel;
using System.Windows.Controls;
using IXVEVO.SCCM.HPSMInterface.ENUM;


namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Binds the file system password item; the two password properties are the entry and its
    /// confirmation, and the backend value changes only through the IsValid getter.
    /// </summary>
    public class FileSystemPasswordViewModel : PolicyConfigurationGroupViewModel
    {
        // backend data structures
        private PolicyConfigItem_PolicyLabel PLFileSystemPassword;

        /// <summary>
        /// Read by the IsChecked setter when the item is being unchecked, so it must be assigned
        /// before IsChecked is set to false.
        /// </summary>
        public FileSystemAccessProtocolsViewModel FileSystemAccessProtocolsVM { get; set; }

        #region View data bindings and related logic
        public override bool IsChecked
        {
            get
            {
                // Include holds "true" or "false" text; Boolean.Parse ignores case, so "True" also
                // reads back, but any other text throws FormatException.
                return Boolean.Parse(PLFileSystemPassword.Include);
            }
            set
            {
                // Lowercase text is written to both Include and Valid, so this setter always moves
                // the inclusion and validity flags together.
                string includeText = (value == true ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower());
                PLFileSystemPassword.Valid = PLFileSystemPassword.Include = includeText;

                // The warning appears only on removal, and only while the related item is
                // included; otherwise the removal goes through without a dialog.
                if (!value && FileSystemAccessProtocolsVM.IsChecked)
                {
                    CommonDialog commonDialog = new CommonDialog(CommonDialog.CommonDialogType.YesNoCancel, "Policy Validation Error", "File System Password is being removed from the policy, but is required by included policy items. If the password is not set on the device these policy items can not be remediated. Are you sure you wish to remove it from the policy?", "Yes", "No");
                    commonDialog.ShowDialog();
                    // Only an explicit "No" puts the password back into the policy, Include and
                    // Valid together. "Yes" and a dismissed dialog both leave it removed, and no
                    // IsChecked change is raised for the reverted Include until the call below.
                    if (commonDialog.DialogResult == false)
                    {
                        PLFileSystemPassword.Valid = PLFileSystemPassword.Include = Boolean.TrueString.ToLower();
                    }
                }
                OnPropertyChanged("IsChecked");
                // Every setter in this class announces IsValid so listeners read it again, and
                // reading it is what pushes a valid password into the backend value.
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }
        public override SeverityType Severity
        {
            get
            {
                // The parse ignores case, so text stored in any casing, such as the lowercase
                // Remediation written elsewhere in this file, still maps to the enum; unknown text
                // throws ArgumentException.
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLFileSystemPassword.Severity, true);
            }
            set
            {
                PLFileSystemPassword.Severity = value.ToString();
                OnPropertyChanged("Severity");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }
        public override RemediationType Remediation
        {
            get
            {
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLFileSystemPassword.Remediation, true);
            }
            set
            {
                PLFileSystemPassword.Remediation = value.ToString();
                OnPropertyChanged("Remediation");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }
        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLFileSystemPassword.UnsupportedBehavior, true);
            }
            set
            {
                PLFileSystemPassword.UnsupportedBehavior = value.ToString();
                OnPropertyChanged("Unsupported");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        private string _FileSystemPassword;
        /// <summary>
        /// First password entry; this is the one copied into the backend once IsValid passes.
        /// </summary>
        public string FileSystemPassword
        {
            get { return _FileSystemPassword; }
            set
            {
                _FileSystemPassword = value;
                OnPropertyChanged("FileSystemPassword");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        private string _FileSystemPassword2;
        /// <summary>
        /// Confirmation entry; it only takes part in validation and is never written to the
        /// backend.
        /// </summary>
        public string FileSystemPassword2
        {
            get { return _FileSystemPassword2; }
            set
            {
                _FileSystemPassword2 = value;
                OnPropertyChanged("FileSystemPassword2");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// The dictionary must contain PolicyConfigurationKeys.PLFileSystemPassword, because the
        /// indexer throws KeyNotFoundException for a missing key.
        /// </summary>
        public FileSystemPasswordViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
            : base()
        {
            GroupName = "File System Password";

            // backend structure
            PLFileSystemPassword = configurationDictionary[PolicyConfigurationKeys.PLFileSystemPassword];
            // Both entries start from the stored value, so they match and a saved password
            // validates at once. labelValue.value must be non-null because ToString is called on
            // it, and each setter raises its change notices during construction.
            FileSystemPassword = FileSystemPassword2 = PLFileSystemPassword.labelValue.value.ToString();
        }
        #endregion

        #region IsValid
        public override bool IsValid
        {
            get
            {
                // Each entry is checked by the same validation rule with no culture, and the two
                // must also be equal by ordinal comparison; for example "abc1" and "abc1" pass the
                // match test, while "abc1" and "ABC1" fail it.
                bool isValid = new PLFileSystemPasswordValidationRule().Validate(FileSystemPassword, null).IsValid
                                    && new PLFileSystemPasswordValidationRule().Validate(FileSystemPassword2, null).IsValid
                                    && FileSystemPassword == FileSystemPassword2;
                if (isValid)
                {
                    // The getter writes to the model: a valid, matching pair is copied into
                    // labelValue.value, while an invalid pair leaves the previously stored value
                    // in place.
                    PLFileSystemPassword.labelValue.value = FileSystemPassword;
                }
                return isValid;
            }
        }
        #endregion
    }

    /// <summary>
    /// Binds the FTP print item and keeps it in step with FTPFWUpgradeVM, the firmware update view
    /// model, through updateRelatedVM.
    /// </summary>
    public class FileTransferProtocolViewModel : PolicyConfigurationGroupViewModel
    {
        // backend data structures
        private PolicyConfigItem_PolicyLabel PLFtp;
        /// <summary>
        /// Read and written by updateRelatedVM, so it must be assigned before that method runs.
        /// </summary>
        public FTPFirmwareUpdateViewModel FTPFWUpgradeVM { get; set; }

        #region view data bindings and related logic
        public override bool IsChecked
        {
            get
            {
                return Boolean.Parse(PLFtp.Include);
            }
            set
            {
                string includeText = (value == true ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower());
                // Same paired write as the other IsChecked setters: lowercase text goes into both
                // Valid and Include.
                PLFtp.Valid =PLFtp.Include = includeText;
                OnPropertyChanged("IsChecked");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public override SeverityType Severity
        {
            get
            {
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLFtp.Severity, true);
            }
            set
            {
                PLFtp.Severity = value.ToString();
                // Unlike the file system password, the Severity, Remediation and Unsupported
                // setters here do not announce IsValid.
                OnPropertyChanged("Severity");
            }
        }

        public override RemediationType Remediation
        {
            get
            {
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLFtp.Remediation, true);
            }
            set
            {
                // Stored in lowercase; the getter's case-insensitive Enum.Parse still reads it
                // back as the same member.
                PLFtp.Remediation = value.ToString().ToLower();
                OnPropertyChanged("Remediation");
            }

        }

        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLFtp.UnsupportedBehavior, true);
            }
            set
            {
                PLFtp.UnsupportedBehavior = value.ToString().ToLower();
                OnPropertyChanged("Unsupported");
            }
        }

        public LabelValue FileTransferProtocol
        {
            get
            {
                // lazy initialization
                if (String.IsNullOrEmpty(Convert.ToString(PLFtp.labelValue.value)))
                {
                    // Convert.ToString turns null into empty text, so a null or empty value is
                    // replaced on read by the loader's default for PLFtp; a plain read can
                    // therefore change the model.
                    PLFtp.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLFtp].DefaultValue;
                }
                return PLFtp.labelValue;
            }
            set
            {
                // Replaces the whole label value, then announces IsValid and both lock properties,
                // because the lock colour and tooltip are derived from this value.
                PLFtp.labelValue = value;
                OnPropertyChanged("FileTransferProtocol");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => FileTransferProtocolLockType));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => FileTransferProtocolLockTypeTooltip));
            }
        }
        #endregion

        #region constructor
        public FileTransferProtocolViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
            : base()
        {
            GroupName = "File Transfer Protocol";

            // backend structure
            PLFtp = configurationDictionary[PolicyConfigurationKeys.PLFtp];
        }
        #endregion

        #region lock logic
        /// <summary>
        /// Lock colour for the view: Warning when IsValid is false, otherwise Red when the value
        /// converts to true and Green when it converts to false.
        /// </summary>
        public LockType FileTransferProtocolLockType
        {
            get
            {
                if (!IsValid)
                {
                    // show yellow lock when not valid
                    return LockType.Warning;
                }
                else
                {
                    // Convert.ToBoolean accepts a bool or the text "true"/"false" in any case; for
                    // example "True" gives Red and "false" gives Green, while other text throws
                    // FormatException.
                    if (Convert.ToBoolean(FileTransferProtocol.value))
                    {
                        return LockType.Red;
                    }
                    else
                    {
                        return LockType.Green;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the tooltip by the same three cases as FileTransferProtocolLockType, so the two
        /// stay consistent when they are announced together.
        /// </summary>
        public string FileTransferProtocolLockTypeTooltip
        {
            get
            {
                if (!IsValid)
                {
                    return "File Transfer Protocol (FTP) : FTP Print cannot be configured independently of FTP Firmware Upgrade on older devices. Configuring them to different values can produce unexpected result on these devices.";
                }
                else
                {
                    if (Convert.ToBoolean(FileTransferProtocol.value))
                    {
                        return "FTP Print allows devices to be remotely upgrade but does not encrypt user credentials. Disable FTP Print for improved security.";
                    }
                    else
                    {
                        return "File transfer protocol (FTP) printing sends print files from a client system to the print device using a TCP contorol and data connection. Although FTP provide user name and password authentication, the credentials are sent unencrypted over the network.";
                    }
                }
            }
        }
        #endregion

        #region Inter-dependencies check
        /// <summary>
        /// Offers to copy this item's value to the firmware update item when that item is included
        /// and the two values differ; nothing happens while the firmware item is excluded.
        /// </summary>
        public void updateRelatedVM()
        {
            if (FTPFWUpgradeVM.IsChecked)
            {
                // configuration changes occurs in View Model, sync with Model
                LabelValue tmp = FTPFWUpgradeVM.FTPFirmwareUpdate;
                // Both values go through ToString and Boolean.Parse, so each must read as "true"
                // or "false". For example, print "true" and firmware "false" differ and raise the
                // dialog, while "true" and "True" count as equal.
                if (Boolean.Parse(FileTransferProtocol.value.ToString()) != Boolean.Parse(FTPFWUpgradeVM.FTPFirmwareUpdate.value.ToString()))
                {
                    CommonDialog dialog = new CommonDialog(CommonDialog.CommonDialogType.YesNoCancel, "Policy Validation Error", "FTP Print cannot be configured independently of FTP Firmware Upgrade on older devices. Configuring them to different values can produce unexpected results on these devices. Do you want to change the setting of FTP Firmware Upgrade to match FTP Print ?", "Yes", "No");
                    dialog.ShowDialog();
                    // Only an explicit Yes copies the value; No and a dismissed dialog leave the
                    // two values different.
                    if (dialog.DialogResult == true)
                    {
                        tmp.value = FileTransferProtocol.value;
                    }
                }
                // The assignment runs even when nothing changed, so the firmware view model's
                // setter always raises its own value, IsValid and lock notices.
                FTPFWUpgradeVM.FTPFirmwareUpdate = tmp;

                // update the lock
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
                // This item's value and lock are announced too, so both sides refresh after the
                // sync.
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => FileTransferProtocol));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => FileTransferProtocolLockType));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => FileTransferProtocolLockTypeTooltip));
            }

        }
        #endregion

        #region IsValid
        public override bool IsValid
        {
            get
            {
                return true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Counterpart of FileTransferProtocolViewModel for the FTP firmware update item; FTPVM points
    /// back to the FTP print view model.
    /// </summary>
    public class FTPFirmwareUpdateViewModel : PolicyConfigurationGroupViewModel
    {
        private PolicyConfigItem_PolicyLabel PLFtpFirmwareUpdate;

        /// <summary>
        /// Must be assigned before updateRelatedVM runs, since that method reads and writes its
        /// FileTransferProtocol.
        /// </summary>
        public FileTransferProtocolViewModel FTPVM { get; set; }

        #region view data bindings and related logic
        public override bool IsChecked
        {
            get
            {
                return Boolean.Parse(PLFtpFirmwareUpdate.Include);
            }
            set
            {
                string includeText = (value == true ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower());
                PLFtpFirmwareUpdate.Valid = PLFtpFirmwareUpdate.Include = includeText;
                OnPropertyChanged("IsChecked");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public override SeverityType Severity
        {
            get
            {
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLFtpFirmwareUpdate.Severity, true);
            }
            set
            {
                PLFtpFirmwareUpdate.Severity = value.ToString();
                OnPropertyChanged("Severity");
            }
        }

        public override RemediationType Remediation
        {
            get
            {
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLFtpFirmwareUpdate.Remediation, true);
            }
            set
            {
                PLFtpFirmwareUpdate.Remediation = value.ToString();
                OnPropertyChanged("Remediation");
            }
        }

        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLFtpFirmwareUpdate.UnsupportedBehavior, true);
            }
            set
            {
                // Written in lowercase; unlike the other setters of this class, this one also
                // re-announces the lock colour and tooltip.
                PLFtpFirmwareUpdate.UnsupportedBehavior = value.ToString().ToLower();
                OnPropertyChanged("Unsupported");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => FTPFirmwareUpdateLockType));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => FTPFirmwareUpdateLockTypeTooltip));
            }

        }

        public LabelValue FTPFirmwareUpdate
        {
            get
            {
                // lazy initialization
                if (String.IsNullOrEmpty(Convert.ToString(PLFtpFirmwareUpdate.labelValue.value)))
                {
                    // Same lazy default as FileTransferProtocol, keyed by PLFtpFirmwareUpdate; a
                    // null value converts to empty text and is also replaced.
                    PLFtpFirmwareUpdate.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLFtpFirmwareUpdate].DefaultValue;
                }
                return PLFtpFirmwareUpdate.labelValue;
            }
            set
            {
                PLFtpFirmwareUpdate.labelValue = value;
                OnPropertyChanged("FTPFirmwareUpdate");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => FTPFirmwareUpdateLockType));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => FTPFirmwareUpdateLockTypeTooltip));
            }
        }
        #endregion

        #region constructor
        public FTPFirmwareUpdateViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
            : base()
        {
            GroupName = "FTP Firmware Update";

            // backend structure
            PLFtpFirmwareUpdate = configurationDictionary[PolicyConfigurationKeys.PLFtpFirmwareUpdate];
            
        }
        #endregion

        #region lock logic
        /// <summary>
        /// Warning when invalid, otherwise Red for a true value and Green for false, the same as
        /// the FTP print lock.
        /// </summary>
        public LockType FTPFirmwareUpdateLockType
        {
            get
            {
                if (!IsValid)
                {
                    // show yellow lock when not valid
                    return LockType.Warning;
                }
                else
                {
                    if (Convert.ToBoolean(FTPFirmwareUpdate.value))
                    {
                        return LockType.Red;
                    }
                    else
                    {
                        return LockType.Green;
                    }
                }
            }
        }

        public string FTPFirmwareUpdateLockTypeTooltip
        {
            get
            {
                if (!IsValid)
                {
                    return "FTP Firmware Update : FTP Print cannot be configured independently of FTP Firmware Uprade on older devices. Configuring them to different values can produce unexpected result on these devices.";
                }
                else
                {
                    if (Convert.ToBoolean(FTPFirmwareUpdate.value))
                    {
                        return "FTP Upgrade allows devices to be remotely upgraded but does not encrypt user credentials. Disable FTP Upgrade for impoved security.";
                    }
                    else
                    {
                        return "FTP Upgrade allows print jobs to be transferred to the device but does not encrypt user credentials. This is the recommended setting for FTP Upgrade.";
                    }
                }
            }
        }
        #endregion

        #region Inter-dependencies check
        /// <summary>
        /// Works in the reverse direction of FileTransferProtocolViewModel.updateRelatedVM: when
        /// FTP print is included and differs, it offers to copy this firmware value onto it.
        /// Assigning FTPVM.FileTransferProtocol makes the print view model announce its own value,
        /// IsValid and lock.
        /// </summary>
        public void updateRelatedVM()
        {
            if (FTPVM.IsChecked)
            {
                // configuration changes occurs in View Model, sync with Model
                LabelValue tmp = FTPVM.FileTransferProtocol;

                // For example, firmware "false" and print "true" differ: Yes sets print to false,
                // while No or closing the dialog keeps "true".
                if (Boolean.Parse(FTPFirmwareUpdate.value.ToString()) != Boolean.Parse(FTPVM.FileTransferProtocol.value.ToString()))
                {
                    CommonDialog dialog = new CommonDialog(CommonDialog.CommonDialogType.YesNoCancel, "Policy Validation Error", "FTP Firmware upgrade cannot be configured on FTP Print on older devices. Configuring them to different values can produce unexpected results on these devices. Do you want to change the setting of FTP Print to match FTP Firmware upgrade ?", "Yes", "No");
                    dialog.ShowDialog();
                    if (dialog.DialogResult == true)
                    {
                        tmp.value = FTPFirmwareUpdate.value;
                    }
                }
                FTPVM.FileTransferProtocol = tmp;

                // update lock image
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => FTPFirmwareUpdateLockType));
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => FTPFirmwareUpdateLockTypeTooltip));
            }
        }
        #endregion

        #region IsValid
        public override bool IsValid
        {
            get
            {
                return true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Binds the PLIpx item. It has no related view model and performs no validation, and its
    /// setters announce only their own property.
    /// </summary>
    public class NovellViewModel : PolicyConfigurationGroupViewModel
    {
        // backend data structures
        private PolicyConfigItem_PolicyLabel PLIpx;

        #region View data bindings
        public override bool IsChecked
        {
            get
            {
                return Boolean.Parse(PLIpx.Include);
            }
            set
            {
                string includeText = (value == true ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower());
                PLIpx.Valid = PLIpx.Include = includeText;
                OnPropertyChanged("IsChecked");
            }
        }

        public override SeverityType Severity
        {
            get
            {
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLIpx.Severity, true);
            }
            set
            {
                PLIpx.Severity = value.ToString();
                OnPropertyChanged("Severity");
            }
        }

        public override RemediationType Remediation
        {
            get
            {
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLIpx.Remediation, true);
            }
            set
            {
                PLIpx.Remediation = value.ToString();
                OnPropertyChanged("Remediation");
            }

        }

        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLIpx.UnsupportedBehavior, true);
            }
            set
            {
                PLIpx.UnsupportedBehavior = value.ToString().ToLower();
                OnPropertyChanged("Unsupported");
            }
        }           

        /// <summary>
        /// Fills an empty or null value from the loader's PLIpx entry on read, like the FTP value
        /// properties.
        /// </summary>
        public LabelValue Novell
        {
            get
            {
                // lazy initialization
                if (String.IsNullOrEmpty(Convert.ToString(PLIpx.labelValue.value)))
                {
                    PLIpx.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLIpx].DefaultValue;
                }
                return PLIpx.labelValue;
            }
            set
            {
                // Unlike the FTP value setters, no IsValid or lock notice follows this assignment.
                PLIpx.labelValue = value;
                OnPropertyChanged("Novell");
            }
        }
        #endregion

        #region constructor
        public NovellViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
            : base()
        {
            GroupName = "Novell";
            // backend structure
            PLIpx = configurationDictionary[PolicyConfigurationKeys.PLIpx];
        }
        #endregion  

        #region IsValid
        public override bool IsValid
        {
            get
            {
                return true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Binds the PJL password item. Through IComplexConstraint's CheckConstraint, it offers to
    /// include TCP/IP printing via TCPIPVM when the PJL password is checked while TCP/IP printing
    /// is excluded.
    /// </summary>
    public class PJLPasswordViewModel : PolicyConfigurationGroupViewModel, IComplexConstraint
    {
        // backend data structures
        private PolicyConfigItem_PolicyLabel PLPjlPassword;
        /// <summary>
        /// Must be assigned before IsChecked is set to true, because CheckConstraint reads its
        /// IsChecked.
        /// </summary>
        public StandardTCPIPPrintingViewModel TCPIPVM { get; set; }

        #region View data bindings and related logic
        public override bool IsChecked
        {
            get
            {
                return Boolean.Parse(PLPjlPassword.Include);
            }
            set
            {
                // The TCP/IP check runs before Include is written, and whatever the user answers,
                // the item is included afterwards; unchecking skips the check.
                if (value == true)
                {
                    // only call checkConstraint when check PJL Password
                    CheckConstraint();
                }
                string includeText = (value == true ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower());
                PLPjlPassword.Valid = PLPjlPassword.Include = includeText;
                OnPropertyChanged("IsChecked");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }
        public override SeverityType Severity
        {
            get
            {
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLPjlPassword.Severity, true);
            }
            set
            {
                PLPjlPassword.Severity = value.ToString();
                OnPropertyChanged("Severity");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }
        public override RemediationType Remediation
        {
            get
            {
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLPjlPassword.Remediation, true);
            }
            set
            {
                PLPjlPassword.Remediation = value.ToString();
                OnPropertyChanged("Remediation");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }

        }
        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLPjlPassword.UnsupportedBehavior, true);
            }
            set
            {
                PLPjlPassword.UnsupportedBehavior = value.ToString().ToLower();
                OnPropertyChanged("Unsupported");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }            

        private string _PJLPassword;
        public string PJLPassword
        {
            get { return _PJLPassword; }
            set
            {
                _PJLPassword = value;
                OnPropertyChanged("PJLPassword");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        private string _PJLPassword2;
        public string PJLPassword2
        {
            get { return _PJLPassword2; }
            set
            {
                _PJLPassword2 = value;
                OnPropertyChanged("PJLPassword2");
                OnPropertyChanged(MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }
        #endregion

        #region constructor
        public PJLPasswordViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
            : base()
        {
            GroupName = "PJL Password";
            // backend structure
            PLPjlPassword = configurationDictionary[PolicyConfigurationKeys.PLPjlPassword];
            // The chained assignment sets PJLPassword first and then gives PJLPassword2 the same
            // text, so both entries start equal; labelValue.value must be non-null for ToString.
            PJLPassword2 = this.PJLPassword = PLPjlPassword.labelValue.value.ToString();
        }
        #endregion

        #region IsValid
        public override bool IsValid
        {
            get
            {
                // Uses the same two-entry rule as the file system password, with
                // PLPjlPasswordValidationRule; a passing pair is copied into the backend value as
                // a side effect of the read.
                bool isValid = new PLPjlPasswordValidationRule().Validate(PJLPassword, null).IsValid
                    && new PLPjlPasswordValidationRule().Validate(PJLPassword2, null).IsValid
                    && PJLPassword == PJLPassword2;
                if (isValid)
                {
                    PLPjlPassword.labelValue.value = PJLPassword;
                }
                return isValid;
            }
        }
        #endregion

        #region Policy Construction Constraints
        /// <summary>
        /// Returns false only when TCP/IP printing is included and its value parses as false. For
        /// example: TCPIPVM excluded gives true, included with "true" gives true, and included with
        /// "false" gives false.
        /// </summary>
        public bool check_relatedVM_item()
        {
            // if TCPIPVM.IsChecked==false, then do nothing
            if (!TCPIPVM.IsChecked)
            {
                return true;
            }
            // if TCPIPVM.StandardTCPIPPrinting.value==true, then do nothing
            if (Boolean.Parse((TCPIPVM.StandardTCPIPPrinting.value).ToString()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Acts only while TCP/IP printing is excluded from the policy; if it is included, even
        /// with printing set to false, no dialog is shown.
        /// </summary>
        public void updateRelatedVM()
        {
            // only check if policy construction is in related VM
            if (!TCPIPVM.IsChecked)
            {
                // pop-up dialog requires user response
                CommonDialog dialog;
                // IsValid only picks the message text here, but reading it also copies a valid
                // password into the backend, as its getter always does.
                if (IsValid)
                {
                    dialog = new CommonDialog(CommonDialog.CommonDialogType.YesNoCancel, "Policy Validation Error", "PJL Password remediation requires the ability to print over TCP/IP. Currently TCP/IP printing is not included in the policy. Do you wish include it to ensure proper remediation for PJL Password ?", "Yes", "No");
                }
                else
                {
                    dialog = new CommonDialog(CommonDialog.CommonDialogType.YesNoCancel, "Policy Validation Error", "PJL Password remediation requires the ability to TCP/IP. Currently TCP/IP printing is not included in the policy. Do you wish include it to ensure proper remediation for PJL Password?", "Yes", "No");
                }
                bool? dialogResult = dialog.ShowDialog();
                // Unlike the file system password dialog, a dismissed dialog (null) counts like
                // Yes: both include TCP/IP printing and set it to true, and only No leaves it out.
                if (dialogResult != false)
                {
                    TCPIPVM.IsChecked = true;
                    // The value is set on the object that StandardTCPIPPrinting returns rather
                    // than through a property setter, so no StandardTCPIPPrinting change is
                    // announced from here.
                    TCPIPVM.StandardTCPIPPrinting.value = true;
                }
            }
        }

        /// <summary>
        /// IComplexConstraint entry point; it delegates to updateRelatedVM, so both run under the
        /// same conditions.
        /// </summary>
        public void CheckConstraint()
        {
            updateRelatedVM();
        }
        #endregion
    }
}
