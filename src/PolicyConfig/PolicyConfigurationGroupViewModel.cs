/*
 * Defines the base that every policy group view model derives from: a display name with change
 * notification, plus abstract include, validity, severity, remediation and unsupported-behavior
 * members that each group maps onto its own policy labels.
 */
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows;

using IXVEVO.SCCM.Asset;
using IXVEVO.SCCM.Asset.ViewModel;
using IXVEVO.SCCM.PolicyManagement.Model;

using IXVEVO.SCCM.HPSMInterface.ENUM;

using IXVEVO.Hpsm.Web.PolicyMgmt;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    public abstract class PolicyConfigurationGroupViewModel : ViewModelBase
    {
        private string _GroupName;
        public string GroupName
        {
            get
            {
                return this._GroupName;
            }
            set
            {
                this._GroupName = value;
                OnPropertyChanged("GroupName");
            } 
        }

        public abstract bool IsChecked { get; set; }
        /// <summary>
        /// Getter only; each derived group computes it from its current values.
        /// </summary>
        public abstract bool IsValid { get; }
        public abstract SeverityType Severity { get; set; }
        public abstract RemediationType Remediation { get; set; }
        public abstract UnsupportedBehaviorType Unsupported { get; set; }
    }
}
