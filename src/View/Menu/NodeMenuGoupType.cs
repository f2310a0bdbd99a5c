/*
 * Two menu levels: main menu is 0 and sub menu is 1.
 */
namespace IXVEVO.SCCM.PolicyManagement.View.Menu
{
    public enum NodeMenuGoupType
    {
        MAIN_MENU = 0,
        SUB_MENU = 1,
    }
}
