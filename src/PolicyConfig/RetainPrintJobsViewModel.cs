/*
 * Binds the Retain Print Jobs policy label item, taken by key from the constructor's dictionary,
 * to typed properties. Each getter parses a stored string, case-insensitively for the enums, and
 * each setter writes a string back and raises a change notification. An empty label value is
 * filled from the default loader on read.
 */
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using IXVEVO.SCCM.PolicyManagement.Model;
using System;
using System.Collections.Generic;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// RetainPrintJobsViewModel
    /// </summary>
    public class RetainPrintJobsViewModel : PolicyConfigurationGroupViewModel
    {
        /// <summary>
        /// All properties read and write this one item, assigned only in the constructor.
        /// </summary>
        private Hpsm.Web.PolicyMgmt.PolicyConfigItem_PolicyLabel PLRetainPrintJobs;

        public override bool IsChecked
        {
            get { return bool.Parse(PLRetainPrintJobs.Include); }
            // Setting writes lowercase "true" or "false" into both Valid and Include; the getter
            // uses bool.Parse on Include alone and throws on null or other text.
            set { var valueString = value ? bool.TrueString.ToLower() : bool.FalseString.ToLower(); this.PLRetainPrintJobs.Valid = this.PLRetainPrintJobs.Include = valueString; OnPropertyChanged("IsChecked"); }
        }
        /// <summary>
        /// 优先级
        /// </summary>
        public override SeverityType Severity
        {
            // With ignoreCase set, "medium" and "Medium" parse alike; text naming no member throws
            // ArgumentException.
            get { return (SeverityType)Enum.Parse(typeof(SeverityType), this.PLRetainPrintJobs.Severity, true); }
            set { this.PLRetainPrintJobs.Severity = value.ToString(); OnPropertyChanged("Severity"); }
        }



        /// <summary>
        /// 修补
        /// </summary>
        public override RemediationType Remediation
        {
            get { return (RemediationType)Enum.Parse(typeof(RemediationType), this.PLRetainPrintJobs.Remediation, true); }
            set { this.PLRetainPrintJobs.Remediation = value.ToString(); OnPropertyChanged("Remediation"); }
        }


        /// <summary>
        /// 不支持的方式
        /// </summary>
        public override UnsupportedBehaviorType Unsupported
        {
            get { return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), this.PLRetainPrintJobs.UnsupportedBehavior, true); }
            set { this.PLRetainPrintJobs.UnsupportedBehavior = value.ToString(); OnPropertyChanged("Unsupported"); }
        }


        public Hpsm.Web.PolicyMgmt.LabelValue RetainPrintJobs
        {
            get
            {
                // A null or empty value gets the default.
                if (string.IsNullOrEmpty(Convert.ToString(PLRetainPrintJobs.labelValue.value)))
                {
                    // The default lands in the item itself, so a read can change stored state
                    // without any change notification.
                    this.PLRetainPrintJobs.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLRetainPrintJobs].DefaultValue;
                }
                return this.PLRetainPrintJobs.labelValue;
            }
            set { this.PLRetainPrintJobs.labelValue = value; OnPropertyChanged("RetainPrintJobs"); }
        }


        public RetainPrintJobsViewModel(Dictionary<string, Hpsm.Web.PolicyMgmt.PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            this.GroupName = "Retain Print Jobs";
            // An absent key throws KeyNotFoundException, so the dictionary must be filled before
            // this view model is built.
            this.PLRetainPrintJobs = configurationDictionary[PolicyConfigurationKeys.PLRetainPrintJobs];
         
        }


        /// <summary>
        /// No checks are done; the group is always reported as valid.
        /// </summary>
        public override bool IsValid { get { return true; } }
    }
}
