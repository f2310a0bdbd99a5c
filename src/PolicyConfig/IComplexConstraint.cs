/*
 * Contract for types exposing one call that checks their constraints.
 */
namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    public interface IComplexConstraint
    {
        void CheckConstraint();
    }
}
