/*
 * Code-behind for the FTP printing policy page. Loading sets the description, and
 * SetNextButtonEvent lets a host attach navigation to the Next button. Clicking the FTP switch
 * forwards to the page's FileTransferProtocolViewModel, which is taken from DataContext, by
 * calling its updateRelatedVM. The description asks users to keep this policy in step with the FTP
 * firmware upgrade item.
 */
using IXVEVO.SCCM.Asset.Converter;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Serialization;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Interaction logic for FileTransferProtocol.xaml
    /// </summary>
    public partial class FileTransferProtocol : UserControl, IGoToNextPage
    {
        public FileTransferProtocol()
        {
            InitializeComponent();
            // Loaded may be raised more than once, and each time the description is simply
            // reassigned.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(FileTransferProtocol_Unloaded);
        }

        void FileTransferProtocol_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();
        }

        private void SetContent()
        {
            this.ui_Description.Text = @"File Transfer Protocol (FTP) printing sends print files from a client system to the print device using a TCP control and data connection. Although FTP provides user name and password authentication, the credentails are sent unencrypted over the network and is disabled by default. While configuring this policy, ensure to configure same values for FTP firmware Upgrade Policy item. Configuring them to different values can produce unexpected results on these devices.";
        }

        /// <summary>
        /// Each call adds one more Click subscriber, so repeated calls with one handler run it
        /// repeatedly.
        /// </summary>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }

        private void ui_Unsupported_Checked(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// The view model is read from DataContext on every click instead of being cached, so it
        /// follows whatever context is current.
        /// </summary>
        private void ui_FileTransferProtocol_SwitchClick(object sender, RoutedEventArgs e)
        {
            FileTransferProtocolViewModel model = DataContext as FileTransferProtocolViewModel;
            // The "as" cast yields null when DataContext is unset or is another type, and then the
            // click is ignored.
            if (model == null) return;
            model.updateRelatedVM();
        }
    }
}
