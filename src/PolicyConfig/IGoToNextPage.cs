/*
 * Lets a caller attach a click handler to a page's next button.
 */
using System.Windows;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    internal interface IGoToNextPage
    {
        void SetNextButtonEvent(RoutedEventHandler handler);
    }
}
