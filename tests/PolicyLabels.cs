using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.PolicyManagement.PolicyConfig;

namespace IXVEVO.SCCM.PolicyManagement.Tests
{
    /// <summary>
    /// The labels of a policy and the group view models over them, for the tests.
    /// </summary>
    internal static class PolicyLabels
    {
        private static readonly Dictionary<string, string> Values = new Dictionary<string, string>
        {
            { "PLAdminMinPasswordLength", "8" }, { "PLAdminMaximumAttempts", "5" }, { "PLAdminResetAttempts", "30" },
            { "PLAdminLockoutDuration", "60" }, { "PLSnmpV3MinPasswordLength", "8" }, { "PLSnmpV3MaximumAttempts", "5" },
            { "PLSnmpV3ResetAttempts", "30" }, { "PLSnmpV3LockoutDuration", "60" }, { "PLSnmpV1", "readonly" },
            { "PLSnmpV3EncryptionAlgorithms", "aes" }, { "PLUnifiedPassword", "Secret12" }, { "PLSnmpV3UserName", "user" },
        };

        /// <summary>
        /// One label for every key, as PolicyViewModel.Refresh gets them from the server, with
        /// non-empty values (an empty one loads its default through WPF): the given values first,
        /// then the values below, else "true".
        /// </summary>
        public static Dictionary<string, PolicyConfigItem_PolicyLabel> Create(IDictionary<string, string> values, params string[] included)
        {
            var labels = new Dictionary<string, PolicyConfigItem_PolicyLabel>();
            foreach (FieldInfo key in typeof(PolicyConfigurationKeys).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string name = (string)key.GetValue(null);
                string value;
                if (!values.TryGetValue(name, out value) && !Values.TryGetValue(name, out value))
                {
                    value = "true";
                }
                labels.Add(name, new PolicyConfigItem_PolicyLabel
                {
                    Name = name,
                    Include = included.Contains(name) ? "true" : "false",
                    Valid = "false",
                    Severity = "Media",
                    Remediation = "None",
                    UnsupportedBehavior = "none",
                    labelValue = new LabelValue { value = value, ValueType = "string" },
                });
            }
            return labels;
        }

        /// <summary>
        /// The group view models and their pairs, built as PolicyViewModel.Refresh builds them.
        /// Refresh itself can't run under Mono, whose Dispatcher has no Invoke(Action).
        /// </summary>
        public static List<PolicyConfigurationGroupViewModel> Groups(Dictionary<string, PolicyConfigItem_PolicyLabel> labels)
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
    }
}
