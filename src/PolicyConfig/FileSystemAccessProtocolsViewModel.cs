/*
 * Groups four file-system access labels so that one include flag, severity, remediation and
 * unsupported-behavior choice applies to all of them, with each setting read back from the
 * PLPmlFileSystemAccess entry. Each access property fills an empty value from the loaded defaults
 * when it is read. Turning the group on while the linked FileSystemPasswordVM is not included
 * shows a modal Yes/No prompt, and answering Yes includes that password group as well. The group
 * always reports itself as valid.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using IXVEVO.SCCM.Asset;
using IXVEVO.SCCM.Asset.ViewModel;
using IXVEVO.SCCM.PolicyManagement.Model;

using IXVEVO.SCCM.HPSMInterface.ENUM;

using IXVEVO.Hpsm.Web.PolicyMgmt;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    public class FileSystemAccessProtocolsViewModel : PolicyConfigurationGroupViewModel
    {
        private PolicyConfigItem_PolicyLabel PLPmlFileSystemAccess;
        private PolicyConfigItem_PolicyLabel PLNfsFileSystemAccess;
        private PolicyConfigItem_PolicyLabel PLPsFileSystemAccess;
        private PolicyConfigItem_PolicyLabel PLPjlFileSystemAccess;

        /// <summary>
        /// Must be assigned before IsChecked is set to true, because that setter reads this
        /// object's IsChecked and would throw on null.
        /// </summary>
        public FileSystemPasswordViewModel FileSystemPasswordVM { get; set; }


        public override bool IsChecked
        {
            get
            {
                // Only the first entry is read, relying on the setter keeping all four Include
                // flags equal.
                return bool.Parse(PLPmlFileSystemAccess.Include);
            }
            set
            {
                string value_lower = value ? bool.TrueString.ToLower() : bool.FalseString.ToLower();

                // Each chained assignment writes the same lowercase text to Include and Valid.
                PLPmlFileSystemAccess.Valid = PLPmlFileSystemAccess.Include = value_lower;
                PLNfsFileSystemAccess.Valid = PLNfsFileSystemAccess.Include = value_lower;
                PLPsFileSystemAccess.Valid = PLPsFileSystemAccess.Include = value_lower;
                PLPjlFileSystemAccess.Valid = PLPjlFileSystemAccess.Include = value_lower;

                // The prompt appears only when turning the group on while the password group is
                // excluded; turning the group off, or on while the password group is already
                // included, skips it.
                if (value&&FileSystemPasswordVM.IsChecked==false)
                {
                    // A modal dialog blocks this setter until the user answers; the OkCancel type
                    // is given custom Yes and No button captions.
                    Window notice = new CommonDialog(IXVEVO.SCCM.Asset.CommonDialog.CommonDialogType.OkCancel
                                                            , "Policy Validation Error"
                                                            , "Currently File System Password is not included in the policy. Some devices require the file system password to be set before these settings can be remediated. Do you want to include it in the policy?"
                                                            , "Yes"
                                                            , "No"
                                                            );
                    notice.ShowDialog();               
                    // DialogResult is a nullable bool, so only an explicit true includes the
                    // password group; any other result leaves it unchanged.
                    if (notice.DialogResult == true)
                    {
                        // Setting it through the other view model's property lets that group apply
                        // its own include logic and notifications.
                        FileSystemPasswordVM.IsChecked = true;    
                    }               
                }

                // Raised only after the dialog closes, so bindings see the new state once the user
                // has answered.
                OnPropertyChanged("IsChecked");
            }
        }

        public override SeverityType Severity
        {
            get
            {
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLPmlFileSystemAccess.Severity, true);
            }
            set
            {
                // Severity keeps the enum name's casing here, unlike the admin-password group,
                // which lowercases it.
                string severityText = value.ToString();

                PLPmlFileSystemAccess.Severity = severityText;
                PLNfsFileSystemAccess.Severity = severityText;
                PLPsFileSystemAccess.Severity = severityText;
                PLPjlFileSystemAccess.Severity = severityText;

                OnPropertyChanged("Severity");
            }
        }

        public override RemediationType Remediation
        {
            get
            {
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLPmlFileSystemAccess.Remediation, true);
            }
            set
            {

                PLPmlFileSystemAccess.Remediation = value.ToString();
                PLNfsFileSystemAccess.Remediation = value.ToString();
                PLPsFileSystemAccess.Remediation = value.ToString();
                PLPjlFileSystemAccess.Remediation = value.ToString();

                OnPropertyChanged("Remediation");
            }
        }

        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLPmlFileSystemAccess.UnsupportedBehavior, true);
            }
            set
            {
                PLPmlFileSystemAccess.UnsupportedBehavior = value.ToString();
                PLNfsFileSystemAccess.UnsupportedBehavior = value.ToString();
                PLPsFileSystemAccess.UnsupportedBehavior = value.ToString();
                PLPjlFileSystemAccess.UnsupportedBehavior = value.ToString();

                OnPropertyChanged("Unsupported");
            }
        }

        public LabelValue AllowPMLAccess
        {
            get
            {
                // Reading the property can change the label: an empty or null value is replaced
                // with the default loaded for this key. The other three access properties follow
                // the same pattern with their own keys.
                if (String.IsNullOrEmpty((string)PLPmlFileSystemAccess.labelValue.value))
                {
                    PLPmlFileSystemAccess.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLPmlFileSystemAccess].DefaultValue;
                }
                return PLPmlFileSystemAccess.labelValue;
            }
            set
            {
                // The setter replaces the whole label object and then raises IsValid along with
                // its own name.
                PLPmlFileSystemAccess.labelValue = value;

                OnPropertyChanged("AllowPMLAccess");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public LabelValue AllowNFSAccess
        {
            get
            {
                if (String.IsNullOrEmpty((string)PLNfsFileSystemAccess.labelValue.value))
                {
                    PLNfsFileSystemAccess.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLNfsFileSystemAccess].DefaultValue;
                }
                return PLNfsFileSystemAccess.labelValue;
            }
            set
            {
                PLNfsFileSystemAccess.labelValue = value;

                OnPropertyChanged("AllowNFSAccess");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public LabelValue AllowPSAccess
        {
            get
            {
                if (String.IsNullOrEmpty((string)PLPsFileSystemAccess.labelValue.value))
                {
                    PLPsFileSystemAccess.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLPsFileSystemAccess].DefaultValue;
                }
                return PLPsFileSystemAccess.labelValue;
            }
            set
            {
                PLPsFileSystemAccess.labelValue = value;

                OnPropertyChanged("AllowPSAccess");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        public LabelValue AllowPJLAccess
        {
            get
            {
                if (String.IsNullOrEmpty((string)PLPjlFileSystemAccess.labelValue.value))
                {
                    PLPjlFileSystemAccess.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLPjlFileSystemAccess].DefaultValue;
                }
                return PLPjlFileSystemAccess.labelValue;
            }
            set
            {
                PLPjlFileSystemAccess.labelValue = value;

                OnPropertyChanged("AllowPJLAccess");

                OnPropertyChanged(ViewModelBase.MemberInfoGetting.GetMemberName(() => IsValid));
            }
        }

        /// <summary>
        /// Each key must exist in the dictionary; FileSystemPasswordVM is not set here and has to
        /// be assigned separately.
        /// </summary>
        public FileSystemAccessProtocolsViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            GroupName = "File System Access Protocols";         
            PLPmlFileSystemAccess = configurationDictionary[PolicyConfigurationKeys.PLPmlFileSystemAccess];
            PLNfsFileSystemAccess = configurationDictionary[PolicyConfigurationKeys.PLNfsFileSystemAccess];
            PLPsFileSystemAccess = configurationDictionary[PolicyConfigurationKeys.PLPsFileSystemAccess];
            PLPjlFileSystemAccess = configurationDictionary[PolicyConfigurationKeys.PLPjlFileSystemAccess];
        }

        public override bool IsValid
        {
            get
            {
                // No cross-field rules apply, so the group is always valid.
                return true;
            }
        }
    }
}
