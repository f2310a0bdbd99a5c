namespace IXVEVO.Hpsm.Web.PolicyMgmt
{
    /// <summary>
    /// A policy as the policy server lists it.
    /// </summary>
    public class Policy
    {
        public string id { get; set; }
        public string policyState { get; set; }
        public string name { get; set; }
        public string policyType { get; set; }
        public string version { get; set; }
        public string lastUpdated { get; set; }
        public string lockedBy { get; set; }
        public string lockedDateTime { get; set; }
        public string lastUsed { get; set; }
    }

    /// <summary>
    /// A policy with its settings, as the policy server returns it for one id.
    /// </summary>
    public class PolicyDetails : Policy
    {
        public PolicyConfigItem_Policy policy { get; set; }
    }

    /// <summary>
    /// Whether a policy is locked for editing.
    /// </summary>
    public class PolicyLockStatus
    {
        public bool locked { get; set; }
    }
}
