/*
 * Code-behind for the Telnet policy page. When the control loads, it writes a fixed description
 * into ui_Description. SetNextButtonEvent connects the host's navigation handler to the Next
 * button. The unloaded and unsupported-checked handlers have empty bodies.
 */
using IXVEVO.SCCM.Asset.Converter;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Serialization;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Interaction logic for Telnet.xaml
    /// </summary>
    public partial class Telnet : UserControl, IGoToNextPage
    {
        /// <summary>
        /// Settings page for Telnet. Only the description text is set in code.
        /// </summary>
        public Telnet()
        {
            InitializeComponent();
            // The text goes in on Loaded, after InitializeComponent has created the named
            // elements, and repeats of the event just reassign it.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(Telnet_Unloaded);
        }

        void Telnet_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();
        }

        private void SetContent()
        {
            this.ui_Description.Text = @"The Telnet protocol is not recommended for use on IXVEVO Printers, given its security weaknesses.  As such, it is disabled by default.";
        }

        /// <summary>
        /// With +=, each call adds another Click subscriber, so one handler registered twice fires
        /// twice per click.
        /// </summary>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }

        private void ui_Unsupported_Checked(object sender, RoutedEventArgs e)
        {

        }

    }
}
