/*
 * Presents the require-HTTPS-redirect policy, stored under the PLHttpsRedirect key, as a bindable
 * group. The include flag, severity, remediation and unsupported behaviour are parsed from and
 * written back to string fields of that one config item. The value getter substitutes the loader's
 * default when the stored value is null or empty. The value drives a lock colour and tooltip, with
 * enabled mapping to Green. This mapping is the reverse of the firmware upgrade group.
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
    public class RequireHTTPSRedirectViewModel : PolicyConfigurationGroupViewModel
    {
        /// <summary>
        /// Every property below operates on this item, so it holds all of the group's editable
        /// data.
        /// </summary>
        private PolicyConfigItem_PolicyLabel PLHttpsRedirect;

        public RequireHTTPSRedirectViewModel(Dictionary<string, PolicyConfigItem_PolicyLabel> configurationDictionary)
        {
            GroupName = "Require HTTPS Redirect";
            // Throws KeyNotFoundException when the dictionary has no PLHttpsRedirect entry.
            PLHttpsRedirect = configurationDictionary[PolicyConfigurationKeys.PLHttpsRedirect];
        }
        #region Include

        public override bool IsChecked
        {
            get
            {
                // Throws FormatException unless Include holds "true" or "false", in any case.
                return Boolean.Parse(PLHttpsRedirect.Include);
            }
            set
            {
                string boolTranslation = value ? "true" : "false";
                // The chained assignment stores the same "true"/"false" string in both Valid and
                // Include.
                PLHttpsRedirect.Valid = PLHttpsRedirect.Include = boolTranslation;
                OnPropertyChanged("IsChecked");
            }
        }

        #endregion
        #region Severity

        public override SeverityType Severity
        {
            get
            {
                // The true argument makes parsing case-insensitive. An unknown name still throws.
                return (SeverityType)Enum.Parse(typeof(SeverityType), PLHttpsRedirect.Severity, true);
            }
            set
            {
                PLHttpsRedirect.Severity = value.ToString();
                OnPropertyChanged("Severity");
            }
        }

        #endregion
        #region Remediation

        public override RemediationType Remediation
        {
            get
            {
                // Same case-insensitive parse as Severity. Stored text that names no
                // RemediationType member throws ArgumentException.
                return (RemediationType)Enum.Parse(typeof(RemediationType), PLHttpsRedirect.Remediation, true);
            }
            set
            {
                PLHttpsRedirect.Remediation = value.ToString();
                OnPropertyChanged("Remediation");
            }
        }

        #endregion
        #region Unsupport

        public override UnsupportedBehaviorType Unsupported
        {
            get
            {
                return (UnsupportedBehaviorType)Enum.Parse(typeof(UnsupportedBehaviorType), PLHttpsRedirect.UnsupportedBehavior, true);
            }
            set
            {
                // Stored lower-cased, for example "Ignore" is saved as "ignore". This still
                // round-trips because the getter parses ignoring case.
                PLHttpsRedirect.UnsupportedBehavior = value.ToString().ToLower();
                OnPropertyChanged("Unsupported");
            }
        }

        #endregion
        #region Value

        public LabelValue RequireHTTPSRedirect
        {
            get
            {
                // A null value converts to an empty string here, so both null and "" are replaced
                // with the default from the loader. The replacement stays on the item after the
                // read.
                if (String.IsNullOrEmpty(Convert.ToString(PLHttpsRedirect.labelValue.value)))
                {
                    PLHttpsRedirect.labelValue.value = Singleton<DefaultValueLoader>.Instance.Values[PolicyConfigurationKeys.PLHttpsRedirect].DefaultValue;
                }
                return PLHttpsRedirect.labelValue;
            }
            set
            {
                // Two extra notifications are raised because RequireHTTPSRedirectLockType and
                // RequireHTTPSRedirectLockTypeTooltip are computed from this value and have no
                // setters of their own.
                PLHttpsRedirect.labelValue = value; OnPropertyChanged("RequireHTTPSRedirect");
                OnPropertyChanged(IXVEVO.SCCM.Asset.ViewModel.ViewModelBase.MemberInfoGetting.GetMemberName(() => RequireHTTPSRedirectLockType));
                OnPropertyChanged(IXVEVO.SCCM.Asset.ViewModel.ViewModelBase.MemberInfoGetting.GetMemberName(() => RequireHTTPSRedirectLockTypeTooltip));
            }
        }

        public LockType RequireHTTPSRedirectLockType
        {
            get
            {
                // Reads through the property, so the default is applied before conversion.
                // Redirect on gives Green and redirect off gives Red. A non-boolean string throws
                // FormatException.
                if (Convert.ToBoolean(this.RequireHTTPSRedirect.value))
                {
                    return LockType.Green;
                }
                else
                    return LockType.Red;
            }
        }

        public string RequireHTTPSRedirectLockTypeTooltip
        {
            get
            {
                // Same test as the lock type, so the message matches the colour. The enabled text
                // confirms the setting and the disabled text recommends turning it on.
                if (Convert.ToBoolean(this.RequireHTTPSRedirect.value))
                {
                    return "Forces web traffic to be sent through a secure connection. This is the recommended setting for more secure communication.";
                }
                else
                    return "Forces web traffic to be sent through a secure connection. It is recommended that you enable this setting and redirect traffic for more secure communication.";
            }
        }

        #endregion

        /// <summary>
        /// Returns true unconditionally, since this group has no value constraints to enforce.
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
