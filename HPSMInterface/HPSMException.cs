using System;

namespace IXVEVO.SCCM.HPSMInterface
{
    /// <summary>
    /// An error answer of the policy server, or no answer at all. ToString() is the text shown
    /// to the user.
    /// </summary>
    public class HPSMException : Exception
    {
        public HPSMException(string message)
            : base(message)
        {
        }

        public override string ToString()
        {
            return "Policy server error: " + Message;
        }
    }
}
