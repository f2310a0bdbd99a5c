/*
 * Tests SummaryViewModel over the groups from PolicyLabels.Groups. Refresh should list rows only
 * for included groups, with the lockout rows only when lockout is on. IsValid should turn false
 * only when an included group is invalid. The last test checks that checking the Admin group
 * writes Include and Valid into its labels.
 */
using System.Collections.Generic;
using System.Linq;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
using Xunit;

namespace IXVEVO.SCCM.PolicyManagement.Tests
{
    public class SummaryViewModelTests
    {
        private static Dictionary<string, PolicyConfigItem_PolicyLabel> Lockout(bool lockout, params string[] included)
        {
            // bool.ToString gives True or False, and ToLower turns that into the true or false
            // text the labels carry.
            string value = lockout.ToString().ToLower();
            return PolicyLabels.Create(new Dictionary<string, string> { { "PLAdminAccountLockout", value }, { "PLSnmpV3AccountLockout", value } }, included);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void RefreshListsIncludedGroupsAndLockoutRowsOnlyWhenLockoutIsOn(bool lockout)
        {
            // The included keys select three groups: Admin by its minimum length key, SNMP v3, and
            // Telnet.
            var summary = new SummaryViewModel(PolicyLabels.Groups(Lockout(lockout, "PLAdminMinPasswordLength", "PLSnmpV3", "PLTelnet")));
            // Refresh runs twice, so the counts below also show that it rebuilds the list rather
            // than appending to it.
            summary.Refresh();
            summary.Refresh();

            Assert.Equal(new[] { "Admin (EWS) Password", "SNMP v3", "Telnet" }, summary.Items.Select(i => i.GroupName).Distinct());
            // Lockout adds three rows to each group: Admin goes from 6 to 9 and SNMP v3 from 9 to
            // 12.
            Assert.Equal(lockout ? 9 : 6, summary.Items.Count(i => i.GroupName == "Admin (EWS) Password"));
            Assert.Equal(lockout ? 12 : 9, summary.Items.Count(i => i.GroupName == "SNMP v3"));
            // The 60 comes from the PolicyLabels default for both lockout durations.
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
            /// <summary>
            /// IsChecked can be set, so a test can mark this group as included or not, while
            /// IsValid always returns false.
            /// </summary>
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
            // The three groups included here are expected to be valid, so only the added group can
            // make the summary invalid.
            var groups = PolicyLabels.Groups(Lockout(false, "PLTelnet", "PLAppletalk", "PL9100"));
            groups.Add(new InvalidGroup { IsChecked = invalidIncluded });

            Assert.Equal(expected, new SummaryViewModel(groups).IsValid);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CheckingAGroupWritesIncludeAndValidOfItsLabels(bool lockout)
        {
            var labels = Lockout(lockout);
            var admin = new AdminPasswordViewModel(labels);

            // Checking the group is expected to write Include true into all seven Admin labels
            // listed below.
            admin.IsChecked = true;

            Assert.True(admin.IsChecked);
            Assert.All(new[] { "PLAdminMinPasswordLength", "PLUnifiedPassword", "PLAdminPasswordComplexity", "PLAdminAccountLockout", "PLAdminMaximumAttempts", "PLAdminResetAttempts", "PLAdminLockoutDuration" },
                k => Assert.Equal("true", labels[k].Include));
            // PLUnifiedPassword becomes Valid when the group is checked, while
            // PLAdminLockoutDuration follows the lockout switch; for example, with lockout off it
            // stays false.
            Assert.Equal("true", labels["PLUnifiedPassword"].Valid);
            Assert.Equal(lockout ? "true" : "false", labels["PLAdminLockoutDuration"].Valid);

            // Unchecking reverses both: Include goes back to false and Valid goes back to false.
            admin.IsChecked = false;

            Assert.Equal("false", labels["PLAdminMaximumAttempts"].Include);
            Assert.Equal("false", labels["PLUnifiedPassword"].Valid);
        }
    }
}
