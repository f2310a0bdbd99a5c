using System.Windows;
using System.Windows.Controls.Primitives;

namespace IXVEVO.SCCM.Asset.Control
{
    /// <summary>
    /// An on/off switch. SwitchClick is raised when the user flips it, after IsChecked has changed;
    /// setting IsChecked from code raises only Checked or Unchecked.
    /// </summary>
    public class SCCMSwitch : ToggleButton
    {
        public static readonly RoutedEvent SwitchClickEvent = EventManager.RegisterRoutedEvent(
            "SwitchClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SCCMSwitch));

        public event RoutedEventHandler SwitchClick
        {
            add { AddHandler(SwitchClickEvent, value); }
            remove { RemoveHandler(SwitchClickEvent, value); }
        }

        static SCCMSwitch()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SCCMSwitch), new FrameworkPropertyMetadata(typeof(SCCMSwitch)));
        }

        protected override void OnClick()
        {
            base.OnClick();
            RaiseEvent(new RoutedEventArgs(SwitchClickEvent, this));
        }
    }
}
