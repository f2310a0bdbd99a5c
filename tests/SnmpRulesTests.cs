/*
 * Pair builds the full group list from labels that include only PLSnmpV1 and PLSnmpV3, then picks
 * out the two linked SNMP view models. Each test calls check_relatedVM_item on one of them and
 * reads both its answer and the other protocol's value afterwards.
 */
using System.Collections.Generic;
using System.Linq;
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
            var labels = PolicyLabels.Create(new Dictionary<string, string> { { "PLSnmpV1", v1Access }, { "PLSnmpV3", v3Value } }, "PLSnmpV1", "PLSnmpV3");
            var groups = PolicyLabels.Groups(labels);
            v3 = groups.OfType<SNMPv3ViewModel>().Single();
            return groups.OfType<SNMPv1v2ViewModel>().Single();
        }

        [Theory]
        [InlineData("disable", true, "True")]
        [InlineData("readonly", true, "True")]
        [InlineData("readwrite", false, "false")]
        public void SNMPv3IsForcedOnWhileSNMPv1IsNotReadWrite(string v1Access, bool forced, string v3After)
        {
            SNMPv3ViewModel v3;
            Pair(v1Access, "false", out v3);
            // With v1 access at disable or readonly and v3 starting off, the check is expected to
            // report forcing.
            Assert.Equal(forced, v3.check_relatedVM_item());
            // A forced value reads back as True, the ToString of a bool; an untouched one keeps
            // the string false from the label.
            Assert.Equal(v3After, v3.SNMPv3.value.ToString());
        }

        [Theory]
        [InlineData("false", true, "readwrite")]
        [InlineData("true", false, "disable")]
        public void SNMPv1IsForcedToReadWriteWhileSNMPv3IsOff(string v3Value, bool forced, string v1After)
        {
            SNMPv3ViewModel v3;
            SNMPv1v2ViewModel v1 = Pair("disable", v3Value, out v3);
            // SNMPv3State is set in both runs, yet the outcome follows the starting PLSnmpV3
            // label: false forces v1 to readwrite, and true leaves it at disable.
            v3.SNMPv3State = true;
            Assert.Equal(forced, v1.check_relatedVM_item());
            Assert.Equal(v1After, v1.SNMPv1.value.ToString());
        }
    }
}
