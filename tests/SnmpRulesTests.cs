using System.Collections.Generic;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
using Xunit;

namespace IXVEVO.SCCM.PolicyManagement.Tests
{
    /// <summary>
    /// The SNMPv1/v2 and SNMPv3 rules each page checks on load, through the paired view models.
    /// </summary>
    public class SnmpRulesTests
    {
        private static SNMPv1v2ViewModel Pair(string v1Access, string v3Value, out SNMPv3ViewModel v3)
        {
            var labels = new Dictionary<string, PolicyConfigItem_PolicyLabel>();
            foreach (string key in new[] { "PLSnmpV1", "PLGetCommunityName", "PLSetCommunityName", "PLDefaultCommunityName",
                "PLSnmpV3", "PLSnmpV3Credentials", "PLSnmpV3UserName", "PLSnmpV3MinPasswordLength", "PLSnmpV3PasswordComplexity",
                "PLSnmpV3AuthPassphrase", "PLSnmpV3PrivacyPassphrase", "PLSnmpV3EncryptionAlgorithms", "PLSnmpV3AccountLockout",
                "PLSnmpV3MaximumAttempts", "PLSnmpV3ResetAttempts", "PLSnmpV3LockoutDuration" })
            {
                labels.Add(key, new PolicyConfigItem_PolicyLabel { Name = key, Include = "true", Valid = "true", Severity = "Media",
                    Remediation = "None", UnsupportedBehavior = "none", labelValue = new LabelValue { value = "false", ValueType = "bool" } });
            }
            labels[PolicyConfigurationKeys.PLSnmpV1].labelValue = new LabelValue { value = v1Access, ValueType = "string" };
            labels[PolicyConfigurationKeys.PLSnmpV3].labelValue.value = v3Value;
            var v1 = new SNMPv1v2ViewModel(labels);
            v3 = new SNMPv3ViewModel(labels);
            v1.SNMPv3VM = v3;
            v3.SNMPv1VM = v1;
            return v1;
        }

        [Theory]
        [InlineData("disable", true, "True")]
        [InlineData("readonly", true, "True")]
        [InlineData("readwrite", false, "false")]
        public void SNMPv3IsForcedOnWhileSNMPv1IsNotReadWrite(string v1Access, bool forced, string v3After)
        {
            SNMPv3ViewModel v3;
            Pair(v1Access, "false", out v3);
            Assert.Equal(forced, v3.check_relatedVM_item());
            Assert.Equal(v3After, v3.SNMPv3.value.ToString());
        }

        [Theory]
        [InlineData("false", true, "readwrite")]
        [InlineData("true", false, "disable")]
        public void SNMPv1IsForcedToReadWriteWhileSNMPv3IsOff(string v3Value, bool forced, string v1After)
        {
            SNMPv3ViewModel v3;
            SNMPv1v2ViewModel v1 = Pair("disable", v3Value, out v3);
            v3.SNMPv3State = true;
            Assert.Equal(forced, v1.check_relatedVM_item());
            Assert.Equal(v1After, v1.SNMPv1.value.ToString());
        }
    }
}
