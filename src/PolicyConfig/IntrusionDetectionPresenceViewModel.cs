/*
 * Exposes one policy label item, taken by key from the dictionary given to the constructor, as
 * typed bindable properties for the Intrusion Detection Presence group. Each property reads and
 * writes the item's string fields directly, parsing text on get and writing text back on set
 * before raising a change notification. The label value getter fills an empty value from the
 * default loader.
 */
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using IXVEVO.SCCM.PolicyManagement.Model;
using System;
using System.Collections.Generic;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// IntrusionDetectionPresenceViewModel
    /// </summary>
    public class IntrusionDetectionPresenceViewModel : PolicyConfigurationGroupViewModel
    {
        /// <summary>
        /// The single item every property below reads and writes; it is assigned once in the
        /// constructor.
        /// </summary>
        private Hpsm.Web.PolicyMgmt.PolicyConfigItem_PolicyLabel PLIntrusionDetectionPresence;
       

        public override bool IsChecked
        {
            get { return bool.Parse(PLIntrusionDetectionPresence.Include); }
            // Checking or unchecking writes the same lowercase "true" or "false" to both Valid and
            // Include, while the getter reads only Include through bool.Parse, which throws on
            // null or any other text.
            set { var valueString = value ? bool.TrueString.ToLower() : bool.FalseString.ToLower(); this.PLIntrusionDetectionPresence.Valid = this.PLIntrusionDetectionPresence.Include = valueString; OnPropertyChanged("IsChecked"); }
        }
        /// <summary>
        /// 优先级
        /// </summary>
        public override SeverityType Severity
        {
            // Parsing ignores case, so "low" and "Low" both match, while an unknown name throws
            // ArgumentException; the setter stores the name as ToString gives it.
            get { return (SeverityType)Enum.Parse(typeof(SeverityType), this.PLIntrusionDetectionPresence.Severity, true); }
            set { this.PLIntrusionDetectionPresence.Severity = value.ToString(); OnPropertyChanged("Severity"); }
        }



        /// <summary>
        /// 修补
        /// </summary>
        public override RemediationType Remediation
        {
            get { return (RemediationType)Enum.Parse(typeof(RemediationType), this.PLIntrusionDetectionPresence.Remediation, true); }
            set { this.PLIntrusionDetectionPresence.Remediation = value.ToString(); OnPropertyChanged("Remediation"); }
        }


        /// <summary>
        /// 不支持的方式
        /// </summary>
        public override UnsupportedBehaviorType Unsupported
        {
            get { return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), this.PLIntrusionDetectionPresence.UnsupportedBehavior, true); }
            set { this.PLIntrusionDetectionPresence.UnsupportedBehavior = value.ToString(); OnPropertyChanged("Unsupported"); }
        }


        public Hpsm.Web.PolicyMgmt.LabelValue IntrusionDetectionPresence
        {
            get
            {
                // A null or empty value falls back to the default.
                if (string.IsNullOrEmpty(Convert.ToString(PLIntrusionDetectionPresence.labelValue.value)))
                {
                    // Reading the property therefore writes the default into the item as a side
                    // effect, and no change notification is raised for it.
                    this.PLIntrusionDetectionPresence.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLIntrusionDetectionPresence].DefaultValue;
                }
                return this.PLIntrusionDetectionPresence.labelValue;
            }
            set { this.PLIntrusionDetectionPresence.labelValue = value; OnPropertyChanged("IntrusionDetectionPresence"); }
        }


        public IntrusionDetectionPresenceViewModel(Dictionary<string, Hpsm.Web.PolicyMgmt.PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            this.GroupName = "Intrusion Detection Presence";
            // A missing key makes the indexer throw KeyNotFoundException, so the dictionary must
            // already hold this entry.
            this.PLIntrusionDetectionPresence = configurationDictionary[PolicyConfigurationKeys.PLIntrusionDetectionPresence];
        }


        /// <summary>
        /// No checks are made; this group always reports itself valid.
        /// </summary>
        public override bool IsValid { get { return true; } }
    }
}
