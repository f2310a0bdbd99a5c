/*
 * Checks that PolicyDefaultValue.xml, read from the test's base directory, has an entry for every
 * PolicyConfigurationKeyType name and every public field value of PolicyConfigurationKeys. It then
 * checks three things about the values: each key in RuleKeys has integer Min and Max with Min no
 * greater than Max, every bool default is the lowercase text true or false, and the SNMPv1 access
 * and SNMPv3 encryption defaults parse as their enums.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
using Xunit;

namespace IXVEVO.SCCM.PolicyManagement.Tests
{
    public class PolicyDefaultValueTests
    {
        // The keys whose Min and Max the PL*ValidationRule classes int-parse (PLUnifiedPassword's
        // rule reads PLAdminMinPasswordLength's bounds).
        private static readonly PolicyConfigurationKeyType[] RuleKeys =
        {
            PolicyConfigurationKeyType.PLAdminMinPasswordLength, PolicyConfigurationKeyType.PLAdminLockoutDuration,
            PolicyConfigurationKeyType.PLAdminMaximumAttempts, PolicyConfigurationKeyType.PLAdminResetAttempts,
            PolicyConfigurationKeyType.PLGetCommunityName, PolicyConfigurationKeyType.PLSetCommunityName,
            PolicyConfigurationKeyType.PLSnmpV3UserName, PolicyConfigurationKeyType.PLSnmpV3MinPasswordLength,
            PolicyConfigurationKeyType.PLSnmpV3AuthPassphrase, PolicyConfigurationKeyType.PLSnmpV3PrivacyPassphrase,
            PolicyConfigurationKeyType.PLSnmpV3MaximumAttempts, PolicyConfigurationKeyType.PLSnmpV3ResetAttempts,
            PolicyConfigurationKeyType.PLSnmpV3LockoutDuration, PolicyConfigurationKeyType.PLFileSystemPassword,
            PolicyConfigurationKeyType.PLPjlPassword,
        };

        [Fact]
        public void ShippedDefaultsHoldEveryKeyTheCodeLooksUp()
        {
            // Read as DefaultValueLoader's constructor reads it; ToDictionary throws on a duplicate
            // ObjectName as its Values.Add does.
            var serializer = new XmlSerializer(typeof(DefaultValueLoader.PolicyDefaultValue));
            DefaultValueLoader.PolicyDefaultValue file;
            // The file must sit beside the test binaries; if it is missing, XmlReader.Create
            // throws and the test fails.
            using (XmlReader reader = XmlReader.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PolicyDefaultValue.xml")))
            {
                file = serializer.Deserialize(reader) as DefaultValueLoader.PolicyDefaultValue;
            }
            // Keys use the default string comparer, which is ordinal and case-sensitive, so a name
            // that differs only in case counts as missing.
            var values = file.Items.ToDictionary(i => i.ObjectName);

            // Concat keeps duplicates, so a name that is both an enum member and a constant is
            // simply checked twice.
            var keys = Enum.GetNames(typeof(PolicyConfigurationKeyType))
                .Concat(typeof(PolicyConfigurationKeys).GetFields().Select(f => (string)f.GetValue(null)));
            // The key is passed as the assertion message, so each missing entry is named in the
            // failure output.
            Assert.All(keys, k => Assert.True(values.ContainsKey(k), k));

            Assert.All(RuleKeys, k =>
            {
                int min, max;
                // This indexer cannot miss, because every RuleKeys name is an enum name already
                // proven present above.
                var item = values[k.ToString()];
                // The && chain stops at the first failure, so min <= max is only compared when
                // both parse; for example, Min 8 with Max 4 fails, and so does an empty Max.
                Assert.True(int.TryParse(item.MinValue, out min) && int.TryParse(item.MaxValue, out max) && min <= max, k.ToString());
            });

            // The view models read the defaults back with bool.Parse / Convert.ToBoolean and,
            // for SNMPv1, a case-sensitive Enum.Parse.
            Assert.All(values.Values.Where(i => i.ValueType == "bool"), i => Assert.Contains(i.DefaultValue, new[] { "true", "false" }));
            // Enum.Parse without ignoreCase throws on text that does not match a member exactly,
            // and that throw fails the test; the parsed result is discarded.
            Enum.Parse(typeof(SNMPV1Access), values[PolicyConfigurationKeys.PLSnmpV1].DefaultValue);
            Enum.Parse(typeof(SNMPV3EcryAlgorithm), values[PolicyConfigurationKeys.PLSnmpV3EncryptionAlgorithms].DefaultValue);
        }
    }
}
