/*
 * Code-behind for the Standard TCP/IP printing policy page. Both loading and unloading call
 * SetContent to write the description. SetNextButtonEvent lets a host attach navigation to the
 * Next button. Clicking the protocol switch fetches the StandardTCPIPPrintingViewModel from
 * DataContext and calls its updateRelatedVM.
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
    /// Interaction logic for StandardTCPIPPrinting.xaml
    /// </summary>
    public partial class StandardTCPIPPrinting : UserControl, IGoToNextPage
    {

        public StandardTCPIPPrinting()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(StandardTCPIPPrinting_Unloaded);
        }

        /// <summary>
        /// Unlike the load path, this runs when the control leaves the tree, and it reapplies the
        /// same fixed description.
        /// </summary>
        void StandardTCPIPPrinting_Unloaded(object sender, RoutedEventArgs e)
        {
            SetContent();
        }



        void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();
        }

        private void SetContent()
        {
            this.ui_Description.Text = @"Standard TCP/ IP printing, also called standard network printing or AppSocket, is the most common method for printing over the network and is the standard printing protocol used by IXVEVO print devices.It is the fastest, most reliable way to print over the network.Because this is the standard network printing method, remediation is disabled by default.";
        }

        /// <summary>
        /// Subscriptions accumulate: each call adds the handler to Click again.
        /// </summary>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }

        private void ui_Unsupported_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// DataContext is read at click time, so a context set after construction is still picked
        /// up.
        /// </summary>
        private void ui_StandardTCPIPPrinting_SwitchClick(object sender, RoutedEventArgs e)
        {
            StandardTCPIPPrintingViewModel model = DataContext as StandardTCPIPPrintingViewModel;
            // If DataContext is missing or is another type, the cast gives null and the click has
            // no effect.
            if (model == null) return;
            model.updateRelatedVM();
        }



    }
}
