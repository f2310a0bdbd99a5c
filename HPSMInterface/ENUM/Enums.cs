/*
 * Value sets for policies and their labels, stored by member name; for example, SeverityType.Media
 * is stored as "Media".
 */
namespace IXVEVO.SCCM.HPSMInterface.ENUM
{
    public enum SeverityType
    {
        Low,
        Media,
        High,
    }

    public enum RemediationType
    {
        None,
        enable,
        FromPrinter,
    }

    public enum UnsupportedBehaviorType
    {
        None,
        enable,
    }

    public enum PolicyState
    {
        New,
        Valid,
        Invalid,
    }
}
