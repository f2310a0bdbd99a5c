/*
 * Checks that the Telnet and HTTPS redirect view models map their switch value to a lock colour
 * and tooltip text. Labels builds a full label set through PolicyLabels.Create, with only the
 * given key set and included.
 */
using System.Collections.Generic;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.PolicyManagement.Converter;
using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
using Xunit;

namespace IXVEVO.SCCM.PolicyManagement.Tests
{
    public class ProtocolLockTests
    {
        private static Dictionary<string, PolicyConfigItem_PolicyLabel> Labels(string key, string value)
        {
            return PolicyLabels.Create(new Dictionary<string, string> { { key, value } }, key);
        }

        // The switch writes the flipped text into the same LabelValue and sets it back, as
        // LabelValue2bool.ConvertBack does; the lock image and its tooltip must be told to refresh.
        [Theory]
        [InlineData("true", LockType.Red, "does not protect user credentials")]
        [InlineData("false", LockType.Green, "configuration and information protocol")]
        public void TelnetLockFollowsTheSwitch(string value, LockType lockType, string tooltip)
        {
            // The label starts at the opposite value, so the write below is a real change.
            var vm = new TelnetViewModel(Labels(PolicyConfigurationKeys.PLTelnet, value == "true" ? "false" : "true"));
            var raised = new List<string>();
            // Names are collected only after construction, so the list holds just the events the
            // setter raises.
            vm.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            LabelValue lv = vm.Telnet;
            lv.value = value;
            vm.Telnet = lv;
            // For Telnet, true is expected to give the red lock and false the green one.
            Assert.Equal(lockType, vm.TelnetLockType);
            Assert.Contains(tooltip, vm.TelnetLockTypeTooltip);
            Assert.Contains("TelnetLockType", raised);
            Assert.Contains("TelnetLockTypeTooltip", raised);
        }

        // HTTPS redirect is the reverse: on is the secure state.
        [Theory]
        [InlineData("true", LockType.Green, "This is the recommended setting")]
        [InlineData("false", LockType.Red, "recommended that you enable")]
        public void HttpsRedirectLockIsGreenWhenOn(string value, LockType lockType, string tooltip)
        {
            // Here the lock is read from the starting label, with no setter round trip.
            var vm = new RequireHTTPSRedirectViewModel(Labels(PolicyConfigurationKeys.PLHttpsRedirect, value));
            Assert.Equal(lockType, vm.RequireHTTPSRedirectLockType);
            Assert.Contains(tooltip, vm.RequireHTTPSRedirectLockTypeTooltip);
        }
    }
}
