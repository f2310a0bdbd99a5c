using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Threading;
using IXVEVO.SCCM.Asset;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// FTP firmware update settings for policy.
    /// </summary>
    public partial class FTPFirmwareUpdate : UserControl, IGoToNextPage
    {

        /// <summary>
        ///  Constructor
        /// </summary>
        public FTPFirmwareUpdate()
        {
            // Loaded and Unloaded fire each time the page enters or leaves the visual tree, so the
            // handlers can run many times per wizard session.
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(this.FTPFirmwareUpdate_Unloaded);
        }


        /// <summary>
        ///  Unloaded handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FTPFirmwareUpdate_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        ///  Set the content 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();
        }

        /// <summary>
        /// set content
        /// </summary>
        private void SetContent()
        {
            // The description is assigned on every load, and any text set on ui_Description from
            // XAML is overwritten here.
            ui_Description.Text = "Although another option for updating printer firmware, there are inherent security weaknesses using File Transfer Protocol (FTP). It is recommended to disable this setting by default, and only use it if Remote Firmware Upgrade (RFU) is not available.While configuring this policy, ensure to configure same values for FTP Policy item.Configuring them to different values can produce unexpected results on these devices.";
        }

        /// <summary>
        /// set next button event handler
        /// </summary>
        /// <param name="handler"></param>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }

        /// <summary>
        /// Swich on or swich off ftp firmwareupdate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ui_FTPFirmwareUpdate_SwitchClick(object sender, RoutedEventArgs e)
        {
            // The DataContext is assigned by the host, and it may be missing or of another type
            // while the page is being set up, so this uses a type check instead of a cast.
            FTPFirmwareUpdateViewModel vm = this.DataContext as FTPFirmwareUpdateViewModel;
            if (vm == null)
            {
                return;
            }

            // Toggling this switch calls updateRelatedVM so that any dependent view model can
            // follow the new FTP value. The description text asks users to keep the FTP policy
            // item consistent with this setting.
            vm.updateRelatedVM();
        }
    }
}
