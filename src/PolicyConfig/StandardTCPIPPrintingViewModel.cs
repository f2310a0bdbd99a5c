/*
 * Wraps a single policy item, standard TCP/IP printing, as a policy group and ties it to the PJL
 * password group. Turning the printing value off clears the PJL group's remediation in the setter,
 * and updateRelatedVM later asks the user to confirm, restoring both on Cancel. PJLPWVM must be
 * assigned before the printing value is set to false or updateRelatedVM runs.
 */
namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    #region Using Directives
    using IXVEVO.Hpsm.Web.PolicyMgmt;
    using IXVEVO.SCCM.HPSMInterface.ENUM;
    using System;
    using System.Collections.Generic;
    #endregion

    public class StandardTCPIPPrintingViewModel : PolicyConfigurationGroupViewModel
    {
        #region Constructors
        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException if the item's key is missing.
        /// </summary>
        public StandardTCPIPPrintingViewModel(Dictionary<String, PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            GroupName = "Standard TCP/IP Printing";
            PL9100 = configurationDictionary[PolicyConfigurationKeys.PL9100];
        }
        #endregion
        #region Properties
        public PJLPasswordViewModel PJLPWVM { get; set; }
        public override Boolean IsChecked
        {
            get { return Boolean.Parse(PL9100.Include); }
            set
            {
                String includeSetting = value == true ? Boolean.TrueString.ToLower() : Boolean.FalseString.ToLower();
                // Include and Valid always get the same lower-case string.
                PL9100.Valid = PL9100.Include = includeSetting;
                OnPropertyChanged("IsChecked");
            }
        }

        public override SeverityType Severity
        {
            // Parsed case-insensitively from the single policy item; an unknown name throws.
            get { return (SeverityType)Enum.Parse(typeof(SeverityType), PL9100.Severity, true); }
            set
            {
                String severityType = value.ToString();
                PL9100.Severity = severityType;
                OnPropertyChanged("Severity");
            }
        }

        public override RemediationType Remediation
        {
            get { return (RemediationType)Enum.Parse(typeof(RemediationType), PL9100.Remediation, true); }
            set
            {
                String remediationType = value.ToString();
                PL9100.Remediation = remediationType;
                OnPropertyChanged("Remediation");
            }
        }

        public override UnsupportedBehaviorType Unsupported
        {
            get { return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PL9100.UnsupportedBehavior, true); }
            set
            {
                // Lowercased before storing, unlike Severity and Remediation.
                String unsupportedBehaviorType = value.ToString().ToLower();
                PL9100.UnsupportedBehavior = unsupportedBehaviorType;
                OnPropertyChanged("Unsupported");
            }
        }

        /// <summary>
        /// Standard TCP/IP Printing
        /// </summary>
        public LabelValue StandardTCPIPPrinting
        {
            get { return this.PL9100.labelValue; }
            set
            {
                this.PL9100.labelValue = value;
                // Remediation for the PJL password needs TCP/IP printing, so turning printing off
                // sets that group's remediation to None; updateRelatedVM puts the old one back on
                // Cancel. The value must be a boolean string, or this throws.
                if(Boolean.Parse(value.value.ToString())==false)
                {
                    _PJLRemediationBeforeOff = PJLPWVM.Remediation;
                    PJLPWVM.Remediation = RemediationType.None;
                }
                OnPropertyChanged("StandardTCPIPPrinting");
            }
        }
        #endregion

        #region PuttingControl
        #region id9100
        /// <summary>
        /// Standard TCP/IP Printing
        /// </summary>
        private PolicyConfigItem_PolicyLabel PL9100;
        /// <summary>
        /// Remediation the PJL group had before printing was turned off; it is written back only on
        /// Cancel in updateRelatedVM.
        /// </summary>
        private RemediationType _PJLRemediationBeforeOff;
        #endregion id9100
        #endregion

        public void updateRelatedVM()
        {
            Boolean standardTCP;
            // A value that is not a boolean string counts as on here, so no dialog appears for it.
            if (Boolean.TryParse(this.StandardTCPIPPrinting.value.ToString(), out standardTCP) == false)
            {
                standardTCP = true;
            }
            // The setter has already cleared PJL remediation; anything but OK turns printing back
            // on and restores the remediation it cleared.
            if (standardTCP == false && PJLPWVM.IsChecked == true && PJLPWVM.Remediation == RemediationType.None)
            {
                var commonDialog = new IXVEVO.SCCM.Asset.CommonDialog(IXVEVO.SCCM.Asset.CommonDialog.CommonDialogType.WarningIcon, "Policy Validation Error",
                                                                         "PJL Password remediation requires the ability to TCP/IP. Disabling TCP/IP will remove the ability to remediate PJL Password. Do you wish to continue and turn off remediation for PJL Password?"
                                                                         , "OK", "Cancel");
                if (commonDialog.ShowDialog() != true)
                {
                    PJLPWVM.Remediation = _PJLRemediationBeforeOff;
                    // Sets the value on the existing LabelValue instead of through the setter, so
                    // the PJL remediation is not cleared again; the next line raises the
                    // notification by hand.
                    StandardTCPIPPrinting.value = Boolean.TrueString.ToLower();
                    OnPropertyChanged("StandardTCPIPPrinting");
                }
            }
        }

        /// <summary>
        /// This group never blocks validation; the getter always returns true.
        /// </summary>
        public override Boolean IsValid
        {            
            get
            {
                return true;
            } 
        }
    }
}
