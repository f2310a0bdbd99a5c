/*
 * Code-behind for the Remote Firmware Upgrade policy page. Loading the control sets the
 * description, which says RFU should stay off except during an upgrade. SetNextButtonEvent lets
 * the host connect its navigation to the Next button. The unloaded handler has an empty body.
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
    /// Interaction logic for RemoteFirmwareUpgrade.xaml
    /// </summary>
    public partial class RemoteFirmwareUpgrade : UserControl, IGoToNextPage
    {
        public RemoteFirmwareUpgrade()
        {
            InitializeComponent();
            // The description is written on Loaded, and each repeat of that event reassigns the
            // same fixed string.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(RemoteFirmwareUpgrade_Unloaded);
        }

        void RemoteFirmwareUpgrade_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();
        }

        private void SetContent()
        {
            this.ui_Description.Text = @"Remote Firmware Upgrade (RFU) is sometimes necessary to upgrade to the latest printer firmware from IXVEVO Inc.  This setting should be disabled by default, and enabled only when a firmware upgrade is being performed, then disabled again.";
        }

        /// <summary>
        /// Each call stacks another handler on Click with +=, so the same handler passed twice runs
        /// twice per press.
        /// </summary>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }

    }
}
