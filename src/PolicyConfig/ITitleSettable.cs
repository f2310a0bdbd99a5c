/*
 * Lets a caller give an implementing type its title string.
 */
namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    internal interface ITitleSettable
    {
        void SetTitle(string Title);
    }
}
