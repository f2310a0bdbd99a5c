/*
 * Code-behind for the printer file-system-access policy page. Loading the control puts the fixed
 * description into ui_Description. The host wires navigation to the Next button through
 * SetNextButtonEvent. The unloaded handler and the PML-access checked handler have empty bodies.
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
    /// Interaction logic for FileSystemAccessProtocols.xaml
    /// </summary>
    public partial class FileSystemAccessProtocols : UserControl, IGoToNextPage
    {
        public FileSystemAccessProtocols()
        {
            InitializeComponent();
            // SetContent runs on each Loaded event rather than in the constructor, and repeating
            // it just rewrites the same string.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(FileSystemAccessProtocols_Unloaded);
        }

        void FileSystemAccessProtocols_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void OnLoaded(object sender,RoutedEventArgs e)
        {
            SetContent();
        }
        private void SetContent()
        {
            this.ui_Description.Text = @"It is essential that Printer File System Access is only turned on when absolutely required.  Access the File System through any of these protocols is turned off by default.";
        }

        /// <summary>
        /// The handler is added with +=, so every call stacks another subscriber on the Next
        /// button's Click.
        /// </summary>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }

        private void ui_AllowPMLAccess_Checked(object sender, RoutedEventArgs e)
        {

        }

    }
}
