/*
 * Wraps the single AppleTalk policy label as a configuration group, passing each group setting
 * straight through to that label and raising a change notification for the matching property. Its
 * value falls back to a loaded default when empty, and the group always reports itself as valid.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Windows.Controls;

using IXVEVO.SCCM.Asset;
using IXVEVO.SCCM.Asset.ViewModel;
using IXVEVO.SCCM.PolicyManagement.Model;

using IXVEVO.SCCM.HPSMInterface.ENUM;

using IXVEVO.Hpsm.Web.PolicyMgmt;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    public class AppleTalkViewModel : PolicyConfigurationGroupViewModel
    {
        private PolicyConfigItem_PolicyLabel PLAppletalk;    

        public override bool IsChecked
        {
            get
            {                
                return bool.Parse(PLAppletalk.Include);
            }
            set
            {
                string value_lower = value ? bool.TrueString.ToLower() : bool.FalseString.ToLower();

                // The chained assignment gives Valid and Include the same lowercase text, e.g.
                // "false" when unchecked.
                PLAppletalk.Valid = PLAppletalk.Include = value_lower;

                OnPropertyChanged("IsChecked");
            }
        }

        public override SeverityType Severity
        {
            get
            {
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLAppletalk.Severity, true);
            }
            set
            {
                // Stored with the enum name's casing; the getter parses without regard to case.
                PLAppletalk.Severity = value.ToString();

                OnPropertyChanged("Severity");
            }
        }

        public override RemediationType Remediation
        {
            get
            {
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLAppletalk.Remediation, true);
            }
            set
            {
                PLAppletalk.Remediation = value.ToString();

                OnPropertyChanged("Remediation");
            }
        }

        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLAppletalk.UnsupportedBehavior, true);
            }
            set
            {
                PLAppletalk.UnsupportedBehavior = value.ToString();

                OnPropertyChanged("Unsupported");
            }
        }

        public LabelValue AppleTalk
        {
            get
            {
                // Reading the property can change the label: an empty or null value is replaced
                // with the default loaded under the same key before the label is returned.
                if (String.IsNullOrEmpty((string)PLAppletalk.labelValue.value))
                {
                    PLAppletalk.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLAppletalk].DefaultValue;
                }
                return PLAppletalk.labelValue;
            }
            set
            {
                PLAppletalk.labelValue = value;

                OnPropertyChanged("AppleTalk");
            }
        }

        public AppleTalkViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            GroupName = "AppleTalk";         
          
            // The dictionary indexer throws KeyNotFoundException if the key is absent.
            PLAppletalk = configurationDictionary[PolicyConfigurationKeys.PLAppletalk];
        }

        public override bool IsValid
        {
            get
            {
                // No rule is checked for this group, so it is valid whatever its value is; for
                // that reason the setters here do not raise IsValid.
                return true;
            }
        }
    }
}
