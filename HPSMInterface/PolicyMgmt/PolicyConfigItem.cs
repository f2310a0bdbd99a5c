using System.Collections.Generic;

namespace IXVEVO.Hpsm.Web.PolicyMgmt
{
    /// <summary>
    /// The settings of a policy: one label for each setting.
    /// </summary>
    public class PolicyConfigItem
    {
        public PolicyConfigItem_Policy policy { get; set; }
    }

    public class PolicyConfigItem_Policy
    {
        public PolicyConfigItem_PolicyLabels policyLabels { get; set; }
    }

    public class PolicyConfigItem_PolicyLabels
    {
        public List<PolicyConfigItem_PolicyLabel> labels { get; set; }
    }

    /// <summary>
    /// One setting: whether the policy includes it, how it is judged and its value.
    /// </summary>
    public class PolicyConfigItem_PolicyLabel
    {
        public string Name { get; set; }
        public string Include { get; set; }
        public string Valid { get; set; }
        public string Severity { get; set; }
        public string Remediation { get; set; }
        public string UnsupportedBehavior { get; set; }
        public LabelValue labelValue { get; set; }
    }

    /// <summary>
    /// The value of a setting. The value is text as stored; the pages may put a bool or an enum
    /// member in its place.
    /// </summary>
    public class LabelValue
    {
        public object value { get; set; }
        public string ValueType { get; set; }
    }

    public enum SNMPV1Access
    {
        readwrite,
        @readonly,
        disable,
    }

    /// <summary>
    /// Member names are lower case, as the pages write them back.
    /// </summary>
    public enum SNMPV3EcryAlgorithm
    {
        des,
        aes,
    }
}
