/*
 * Builds a flat list of group, name and value rows that summarises every checked policy group, for
 * display as a summary page. The constructor keeps a reference to the shared list of group view
 * models. Refresh empties Items, walks that list in order and sends each checked group, by its
 * runtime type, to a private Summary_ method that appends its rows. Each of those methods first
 * adds Severity, Remediation and Unsupported rows, then the group's own settings, some only when a
 * controlling setting is on. IsValid reports on the checked groups in the list rather than on the
 * summary itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using IXVEVO.SCCM.Asset.ViewModel;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using IXVEVO.SCCM.PolicyManagement.Model;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Derives from the same base as the groups it summarises, so it exposes the same IsChecked,
    /// Severity, Remediation, Unsupported and IsValid members, and its GroupName is fixed to
    /// Summary.
    /// </summary>
    public class SummaryViewModel : PolicyConfigurationGroupViewModel
    {
        /// <summary>
        /// One summary row: the owning group's name, a setting label and that setting's value
        /// already turned into text. These are plain auto-properties that raise no change
        /// notification, so editing a row after it is added is not announced; Refresh rebuilds the
        /// rows instead.
        /// </summary>
        public class SummaryItem : ViewModelBase
        {
            public string GroupName { get; set; }

            public string Name { get; set; }

            public string Value { get; set; }
        }

        /// <summary>
        /// Holds the caller's list itself, not a copy. Refresh and IsValid read it at call time, so
        /// groups added to or removed from that list later are picked up on the next call.
        /// </summary>
        private List<PolicyConfigurationGroupViewModel> _Configurations;

        /// <summary>
        /// These four overrides are plain stored values with no link to any policy label; nothing
        /// in this class reads them.
        /// </summary>
        public override bool IsChecked { get; set; }

        public override SeverityType Severity { get; set; }

        public override RemediationType Remediation { get; set; }

        public override UnsupportedBehaviorType Unsupported { get; set; }

        /// <summary>
        /// Rows are cleared and added on this collection in place, so bound views receive a
        /// CollectionChanged notification for each row.
        /// </summary>
        private ObservableCollection<SummaryViewModel.SummaryItem> _Items = new ObservableCollection<SummaryItem>();
        public ObservableCollection<SummaryViewModel.SummaryItem> Items
        {
            get { return _Items; }
            // Replacing the collection raises a change for Items; a later Refresh fills the new
            // collection, because it always works on the field.
            set
            {
                _Items = value;
                OnPropertyChanged("Items");
            }
        }

        /// <summary>
        /// Builds no rows, so Items stays empty until Refresh is called.
        /// </summary>
        public SummaryViewModel(List<PolicyConfigurationGroupViewModel> configurations)
        {
            this.GroupName = "Summary";
            this._Configurations = configurations;
        }

        /// <summary>
        /// Rebuilds every row from scratch; the Clear comes first so repeated calls do not
        /// duplicate rows. Groups are visited in list order, so their rows appear in that order. A
        /// group that is unchecked, or of a type not tested below, adds no rows. For example, a
        /// checked TelnetViewModel followed by an unchecked NovellViewModel yields exactly the four
        /// Telnet rows.
        /// </summary>
        public void Refresh()
        {
            _Items.Clear();
            foreach (var viewModel in _Configurations)
            {
                // Each test pairs a type check with IsChecked. Because the branches are else-if,
                // at most one Summary_ method runs per group, and the as cast inside the chosen
                // method matches the tested type, so it does not yield null.
                if (viewModel is AdminPasswordViewModel && viewModel.IsChecked)
                {
                    Summary_AdminEWSPassword(viewModel);
                }
                else if (viewModel is SNMPv1v2ViewModel && viewModel.IsChecked)
                {
                    Summary_SNMPv1v2(viewModel);
                }
                else if (viewModel is SNMPv3ViewModel && viewModel.IsChecked)
                {
                    Summary_SNMPv3(viewModel);
                }
                else if (viewModel is FileSystemPasswordViewModel && viewModel.IsChecked)
                {
                    Summary_FileSystemPassword(viewModel);
                }
                else if (viewModel is PJLPasswordViewModel && viewModel.IsChecked)
                {
                    Summary_PJLPassword(viewModel);
                }
                else if (viewModel is PJLAccessCommandsViewModel && viewModel.IsChecked)
                {
                    Summary_PJLAccessCommands(viewModel);
                }
                else if (viewModel is FileSystemAccessProtocolsViewModel && viewModel.IsChecked)
                {
                    Summary_FileSystemAccessProtocols(viewModel);
                }
                else if (viewModel is StandardTCPIPPrintingViewModel && viewModel.IsChecked)
                {
                    Summary_StandardTCPIPPrinting(viewModel);
                }
                else if (viewModel is FileTransferProtocolViewModel && viewModel.IsChecked)
                {
                    Summary_FileTransferProtocol(viewModel);
                }
                else if (viewModel is AppleTalkViewModel && viewModel.IsChecked)
                {
                    Summary_AppleTalk(viewModel);
                }
                else if (viewModel is NovellViewModel && viewModel.IsChecked)
                {
                    Summary_Novell(viewModel);
                }
                else if (viewModel is RequireHTTPSRedirectViewModel && viewModel.IsChecked)
                {
                    Summary_RequireHTTPSRedirect(viewModel);
                }
                else if (viewModel is TelnetViewModel && viewModel.IsChecked)
                {
                    Summary_Telnet(viewModel);
                }
                else if (viewModel is RemoteFirmwareUpgradeViewModel && viewModel.IsChecked)
                {
                    Summary_RemoteFirmwareUpgrade(viewModel);
                }
                else if (viewModel is FTPFirmwareUpdateViewModel && viewModel.IsChecked)
                {
                    Summary_FTPFirmwareUpdate(viewModel);
                }
            }
        }

        /// <summary>
        /// Adds the three common rows, then password length, complexity and the lockout flag, and
        /// the three lockout details only when lockout is on. Remediation shows as enable only for
        /// RemediationType.enable; every other value shows as disable.
        /// </summary>
        private void Summary_AdminEWSPassword(PolicyConfigurationGroupViewModel viewModel)
        {
            AdminPasswordViewModel tempViewModel = viewModel as AdminPasswordViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Minimum Password Length", Value = tempViewModel.MinimumPasswordLength.value.ToString() });

			_Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Password Complexity", Value = tempViewModel.PasswordComplexity.value.ToString() });
			_Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Account Lockout", Value = tempViewModel.AccountLockout.value.ToString() });
			// Compares lower-cased text with the lower-cased True string. A boolean true, or the
			// text true in any casing, passes; false or any other text hides the three lockout
			// rows, leaving 6 rows instead of 9.
			if (tempViewModel.AccountLockout.value.ToString().ToLower() == Boolean.TrueString.ToLower())
			{
				_Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Maximum Attempts", Value = tempViewModel.MaximumAttempts.value.ToString() });
				_Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Reset attempts after (seconds)", Value = tempViewModel.ResetAttemptsAfterSeconds.value.ToString() });
				_Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Lockout duration (seconds)", Value = tempViewModel.LockoutDuration.value.ToString() });
			}
        }

        /// <summary>
        /// Lists the common rows and the SNMPv1/v2 setting. The credential-access row is the only
        /// conditional row here, and its test works the opposite way to the lockout checks: it is
        /// hidden only for one exact word.
        /// </summary>
        private void Summary_SNMPv1v2(PolicyConfigurationGroupViewModel viewModel)
        {
            SNMPv1v2ViewModel tempViewModel = viewModel as SNMPv1v2ViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "SNMPv1/v2", Value = tempViewModel.SNMPv1.value.ToString() });

            // The row is hidden only when the value reads disable in any casing. For example,
            // Disable lower-cases to disable and hides the row, while false becomes false and
            // still shows it.
            if (tempViewModel.SNMPv1.value.ToString().ToLower() != "disable")
            {
                _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Enable Default SNMPv1/v2 Credential Access", Value = tempViewModel.EnableDefaultSNMPv1v2.value.ToString() });
            }
        }

        /// <summary>
        /// Two nested conditions apply. The user name, password, encryption and lockout flag rows
        /// appear only when SNMPv3 is true, and the three lockout detail rows appear only when
        /// lockout is also true. A checked group therefore yields 4 rows with SNMPv3 off, 9 with it
        /// on and lockout off, and 12 with both on.
        /// </summary>
        private void Summary_SNMPv3(PolicyConfigurationGroupViewModel viewModel)
        {
            SNMPv3ViewModel tempViewModel = viewModel as SNMPv3ViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "SNMPv3", Value = tempViewModel.SNMPv3.value.ToString() });
            if (tempViewModel.SNMPv3.value.ToString().ToLower() == Boolean.TrueString.ToLower())
            {
                _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "SNMPv3 User Name", Value = tempViewModel.SNMPv3UserName.value.ToString() });
                _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Minimum password Length", Value = tempViewModel.MinimumPasswordLength.value.ToString() });
                _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Password Complexity", Value = tempViewModel.PasswordComplexity.value.ToString() });
                _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Encryption Algorithms", Value = tempViewModel.EncryptionAlgorithms.value.ToString() });

                _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Account lockout", Value = tempViewModel.Accountlockout.value.ToString() });
                // Uses the same case-insensitive comparison with True as the SNMPv3 check above,
                // so it only runs once that check has passed.
                if (tempViewModel.Accountlockout.value.ToString().ToLower() == Boolean.TrueString.ToLower())
                {
                    _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Maximum attempts", Value = tempViewModel.Maximumattempts.value.ToString() });
                    _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Reset attempts after", Value = tempViewModel.Resetattemptsafter.value.ToString() });
                    _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Lockout duration", Value = tempViewModel.Lockoutduration.value.ToString() });
                }

            }
        }

        /// <summary>
        /// Lists only the three common rows; this group adds no setting rows of its own.
        /// </summary>
        private void Summary_FileSystemPassword(PolicyConfigurationGroupViewModel viewModel)
        {
            FileSystemPasswordViewModel tempViewModel = viewModel as FileSystemPasswordViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
        }

        /// <summary>
        /// Like the file-system password group, this lists only the three common rows.
        /// </summary>
        private void Summary_PJLPassword(PolicyConfigurationGroupViewModel viewModel)
        {
            PJLPasswordViewModel tempViewModel = viewModel as PJLPasswordViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
        }

        /// <summary>
        /// Adds the three common rows plus one row for the access commands setting, with no
        /// condition.
        /// </summary>
        private void Summary_PJLAccessCommands(PolicyConfigurationGroupViewModel viewModel)
        {
            PJLAccessCommandsViewModel tempViewModel = viewModel as PJLAccessCommandsViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "PJL Access Commands", Value = tempViewModel.PJLAccessCommands.value.ToString() });
        }

        /// <summary>
        /// Adds the three common rows and then all four protocol rows, with no condition, so a
        /// checked group always gives 7 rows.
        /// </summary>
        private void Summary_FileSystemAccessProtocols(PolicyConfigurationGroupViewModel viewModel)
        {
            FileSystemAccessProtocolsViewModel tempViewModel = viewModel as FileSystemAccessProtocolsViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Allow PML Access", Value = tempViewModel.AllowPMLAccess.value.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Allow NFS Access", Value = tempViewModel.AllowNFSAccess.value.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Allow PS Access", Value = tempViewModel.AllowPSAccess.value.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Allow PJL Access", Value = tempViewModel.AllowPJLAccess.value.ToString() });
        }

        /// <summary>
        /// This method and those after it each add the three common rows plus one setting row,
        /// always 4 rows per checked group.
        /// </summary>
        private void Summary_StandardTCPIPPrinting(PolicyConfigurationGroupViewModel viewModel)
        {
            StandardTCPIPPrintingViewModel tempViewModel = viewModel as StandardTCPIPPrintingViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Standard TCP/IP Printing", Value = tempViewModel.StandardTCPIPPrinting.value.ToString() });
        }
        private void Summary_FileTransferProtocol(PolicyConfigurationGroupViewModel viewModel)
        {
            FileTransferProtocolViewModel tempViewModel = viewModel as FileTransferProtocolViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "File Transfer Protocol (FTP)", Value = tempViewModel.FileTransferProtocol.value.ToString() });
        }

        private void Summary_AppleTalk(PolicyConfigurationGroupViewModel viewModel)
        {
            AppleTalkViewModel tempViewModel = viewModel as AppleTalkViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "AppleTalk", Value = tempViewModel.AppleTalk.value.ToString() });
        }

        private void Summary_Novell(PolicyConfigurationGroupViewModel viewModel)
        {
            NovellViewModel tempViewModel = viewModel as NovellViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Novell (IPX/SPX)", Value = tempViewModel.Novell.value.ToString() });
        }

        private void Summary_RequireHTTPSRedirect(PolicyConfigurationGroupViewModel viewModel)
        {
            RequireHTTPSRedirectViewModel tempViewModel = viewModel as RequireHTTPSRedirectViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Require HTTPS Redirect", Value = tempViewModel.RequireHTTPSRedirect.value.ToString() });
        }
        /// <summary>
        /// Reads Telnet through its property, which may first fill an empty value with the loaded
        /// default before the row is built.
        /// </summary>
        private void Summary_Telnet(PolicyConfigurationGroupViewModel viewModel)
        {
            TelnetViewModel tempViewModel = viewModel as TelnetViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Telnet", Value = tempViewModel.Telnet.value.ToString() });
        }

        private void Summary_RemoteFirmwareUpgrade(PolicyConfigurationGroupViewModel viewModel)
        {
            RemoteFirmwareUpgradeViewModel tempViewModel = viewModel as RemoteFirmwareUpgradeViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remote Firmware Upgrade (RFU)", Value = tempViewModel.RemoteFirmwareUpgrade.value.ToString() });
        }
        private void Summary_FTPFirmwareUpdate(PolicyConfigurationGroupViewModel viewModel)
        {
            FTPFirmwareUpdateViewModel tempViewModel = viewModel as FTPFirmwareUpdateViewModel;
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Severity", Value = tempViewModel.Severity.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Remediation", Value = tempViewModel.Remediation == RemediationType.enable ? "enable" : "disable" });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "Unsupported", Value = tempViewModel.Unsupported.ToString() });
            _Items.Add(new SummaryItem { GroupName = tempViewModel.GroupName, Name = "FTP Firmware Upgrade", Value = tempViewModel.FTPFirmwareUpdate.value.ToString() });
        }


        /// <summary>
        /// True when no checked group reports itself invalid. Unchecked groups are ignored even
        /// when invalid, and an empty list gives true. For example, a checked valid group with an
        /// unchecked invalid one gives true; adding a checked invalid group gives false. It reads
        /// the group list, not Items, so it does not depend on Refresh having run.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return _Configurations.Where(x => x.IsChecked && !x.IsValid).Count() == 0;
            }
        }
    }
}
