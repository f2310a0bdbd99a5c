using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
using Xunit;

namespace IXVEVO.SCCM.PolicyManagement.Tests
{
    public class SummaryViewModelTests
    {
        /// <summary>
        /// One label for every key, as PolicyViewModel.Refresh gets them from the server, with
        /// non-empty values (an empty one loads its default through WPF).
        /// </summary>
        private static Dictionary<string, PolicyConfigItem_PolicyLabel> Labels(bool lockout, params string[] included)
        {
            var values = new Dictionary<string, string>
            {
                { "PLAdminMinPasswordLength", "8" }, { "PLAdminMaximumAttempts", "5" }, { "PLAdminResetAttempts", "30" },
                { "PLAdminLockoutDuration", "60" }, { "PLSnmpV3MinPasswordLength", "8" }, { "PLSnmpV3MaximumAttempts", "5" },
                { "PLSnmpV3ResetAttempts", "30" }, { "PLSnmpV3LockoutDuration", "60" }, { "PLSnmpV1", "readonly" },
                { "PLSnmpV3EncryptionAlgorithms", "aes" }, { "PLUnifiedPassword", "Secret12" }, { "PLSnmpV3UserName", "user" },
                { "PLAdminAccountLockout", lockout.ToString().ToLower() }, { "PLSnmpV3AccountLockout", lockout.ToString().ToLower() },
            };
            var labels = new Dictionary<string, PolicyConfigItem_PolicyLabel>();
            foreach (FieldInfo key in typeof(PolicyConfigurationKeys).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string name = (string)key.GetValue(null);
                string value;
                labels.Add(name, new PolicyConfigItem_PolicyLabel
                {
                    Name = name,
                    Include = included.Contains(name) ? "true" : "false",
                    Valid = "false",
                    Severity = "Media",
                    Remediation = "None",
                    UnsupportedBehavior = "none",
                    labelValue = new LabelValue { value = values.TryGetValue(name, out value) ? value : "true", ValueType = "string" },
                });
            }
            return labels;
        }

        /// <summary>
        /// The group view models and their pairs, built as PolicyViewModel.Refresh builds them.
        /// </summary>
        private static List<PolicyConfigurationGroupViewModel> Groups(Dictionary<string, PolicyConfigItem_PolicyLabel> labels)
        {
            var snmpv1v2 = new SNMPv1v2ViewModel(labels);
            var snmpv3 = new SNMPv3ViewModel(labels);
            snmpv1v2.SNMPv3VM = snmpv3;
            snmpv3.SNMPv1VM = snmpv1v2;
            var pjlPassword = new PJLPasswordViewModel(labels);
            var tcpip = new StandardTCPIPPrintingViewModel(labels);
            pjlPassword.TCPIPVM = tcpip;
            tcpip.PJLPWVM = pjlPassword;
            var ftp = new FileTransferProtocolViewModel(labels);
            var ftpFirmware = new FTPFirmwareUpdateViewModel(labels);
            ftp.FTPFWUpgradeVM = ftpFirmware;
            ftpFirmware.FTPVM = ftp;
            var fileSystemPassword = new FileSystemPasswordViewModel(labels);
            var fileSystemAccess = new FileSystemAccessProtocolsViewModel(labels);
            fileSystemPassword.FileSystemAccessProtocolsVM = fileSystemAccess;
            fileSystemAccess.FileSystemPasswordVM = fileSystemPassword;
            // PJLAccessCommandsViewModel is internal to the product assembly.
            var pjlAccess = (PolicyConfigurationGroupViewModel)Activator.CreateInstance(
                typeof(SummaryViewModel).Assembly.GetType("IXVEVO.SCCM.PolicyManagement.PolicyConfig.PJLAccessCommandsViewModel"), labels);
            return new List<PolicyConfigurationGroupViewModel>
            {
                new AdminPasswordViewModel(labels), snmpv1v2, snmpv3, fileSystemPassword, pjlPassword, pjlAccess,
                fileSystemAccess, tcpip, ftp, new AppleTalkViewModel(labels), new NovellViewModel(labels),
                new RequireHTTPSRedirectViewModel(labels), new TelnetViewModel(labels), new RemoteFirmwareUpgradeViewModel(labels), ftpFirmware,
            };
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RefreshListsIncludedGroupsAndLockoutRowsOnlyWhenLockoutIsOn(bool lockout)
        {
            var summary = new SummaryViewModel(Groups(Labels(lockout, "PLAdminMinPasswordLength", "PLSnmpV3", "PLTelnet")));
            summary.Refresh();
            summary.Refresh();

            Assert.Equal(new[] { "Admin (EWS) Password", "SNMP v3", "Telnet" }, summary.Items.Select(i => i.GroupName).Distinct());
            Assert.Equal(lockout ? 9 : 6, summary.Items.Count(i => i.GroupName == "Admin (EWS) Password"));
            Assert.Equal(lockout ? 12 : 9, summary.Items.Count(i => i.GroupName == "SNMP v3"));
            Assert.Equal(lockout, summary.Items.Any(i => i.Name == "Lockout duration (seconds)" && i.Value == "60"));
            Assert.Equal(lockout, summary.Items.Any(i => i.Name == "Lockout duration" && i.Value == "60"));
            Assert.Contains(summary.Items, i => i.GroupName == "Admin (EWS) Password" && i.Name == "Minimum Password Length" && i.Value == "8");
            Assert.Contains(summary.Items, i => i.GroupName == "Telnet" && i.Name == "Remediation" && i.Value == "disable");
        }

        /// <summary>
        /// Stands for an included group that fails its own checks.
        /// </summary>
        private class InvalidGroup : PolicyConfigurationGroupViewModel
        {
            public override bool IsChecked { get; set; }
            public override bool IsValid { get { return false; } }
            public override SeverityType Severity { get; set; }
            public override RemediationType Remediation { get; set; }
            public override UnsupportedBehaviorType Unsupported { get; set; }
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void IsValidIsFalseOnlyWhenAnIncludedGroupIsInvalid(bool invalidIncluded, bool expected)
        {
            var groups = Groups(Labels(false, "PLTelnet", "PLAppletalk", "PL9100"));
            groups.Add(new InvalidGroup { IsChecked = invalidIncluded });

            Assert.Equal(expected, new SummaryViewModel(groups).IsValid);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CheckingAGroupWritesIncludeAndValidOfItsLabels(bool lockout)
        {
            var labels = Labels(lockout);
            var admin = new AdminPasswordViewModel(labels);

            admin.IsChecked = true;

            Assert.True(admin.IsChecked);
            Assert.All(new[] { "PLAdminMinPasswordLength", "PLUnifiedPassword", "PLAdminPasswordComplexity", "PLAdminAccountLockout", "PLAdminMaximumAttempts", "PLAdminResetAttempts", "PLAdminLockoutDuration" },
                k => Assert.Equal("true", labels[k].Include));
            Assert.Equal("true", labels["PLUnifiedPassword"].Valid);
            Assert.Equal(lockout ? "true" : "false", labels["PLAdminLockoutDuration"].Valid);

            admin.IsChecked = false;

            Assert.Equal("false", labels["PLAdminMaximumAttempts"].Include);
            Assert.Equal("false", labels["PLUnifiedPassword"].Valid);
        }
    }
}
