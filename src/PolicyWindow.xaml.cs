using System.Windows;
using System.ComponentModel;
using IXVEVO.SCCM.PolicyManagement.ViewModel;
using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
using IXVEVO.SCCM.Asset;
using IXVEVO.SCCM.HPSMInterface.Resources.Converter;
using System.Windows.Controls;

namespace IXVEVO.SCCM.PolicyManagement
{
    /// <summary>
    /// PolicyWindow.xaml 的互動邏輯
    /// </summary>
    public partial class PolicyWindow : Window
    {
        /// <summary>
        /// Hooks Closing so that leaving with unsaved policy changes asks the user first, unless
        /// the window already closed with DialogResult true.
        /// </summary>
        public PolicyWindow()
        {
            InitializeComponent();
            this.Closing += PolicyWindow_Closing;
        }
        private void PolicyWindow_Closing(object sender, CancelEventArgs e)
        {
            PolicyWindowViewModel viewModel = this.DataContext as PolicyWindowViewModel;
            
            // DataContext is expected to be a PolicyWindowViewModel; any other value leaves viewModel
            // null and this line throws. A true DialogResult skips the prompt entirely.
            if(this.DialogResult != true && viewModel.PolicyVM.IsDataChanged())
            {
                string resourcename = "stringdirtypolicysave";
                LanguageConverter converter = new LanguageConverter();

                var content = converter.Convert(resourcename, null, null, null) as string;

                CommonDialog dialog = new CommonDialog(CommonDialog.CommonDialogType.YesNo, "Confirm", content, "Yes", "No");
                dialog.Owner = Window.GetWindow(this);
                bool? result = dialog.ShowDialog();
                // Closing the prompt with its system button keeps the window open, while answering
                // No lets the window close.
                if(result == false && dialog.IsClosedbySystembutton)
                {
                    e.Cancel = true;
                    return;
                }
                else if(result == false && dialog.IsClosedbySystembutton == false)
                {
                    // Setting DialogResult on the owner while it is closing records the outcome
                    // the caller of ShowDialog will receive: false on No, true on Yes.
                    dialog.Owner.DialogResult = false;
                }
                else
                {
                    dialog.Owner.DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Shows the selected group's page in ui_Content, with the group's view model as its
        /// DataContext; a new page is made on each selection, so the summary refreshes on every
        /// visit.
        /// </summary>
        private void On_ui_ListViewMenuSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PolicyConfigurationGroupViewModel viewModel = this.ui_ListViewMenu.SelectedItem as PolicyConfigurationGroupViewModel;
            // A Ctrl+click on the selected row leaves no selection; the current page then stays.
            if (viewModel == null)
            {
                return;
            }
            UserControl page = CreatePage(viewModel);
            page.DataContext = viewModel;
            if (page is IGoToNextPage)
            {
                ((IGoToNextPage)page).SetNextButtonEvent(OnNextButtonClicked);
            }
            if (page is ITitleSettable)
            {
                ((ITitleSettable)page).SetTitle(viewModel.GroupName);
            }
            this.ui_Content.Children.Clear();
            this.ui_Content.Children.Add(page);
        }

        /// <summary>
        /// The page for each group view model that PolicyViewModel.Refresh builds; the last of
        /// them, the SummaryViewModel, gets the summary page.
        /// </summary>
        private UserControl CreatePage(PolicyConfigurationGroupViewModel viewModel)
        {
            if (viewModel is AdminPasswordViewModel) return new AdminPassword();
            if (viewModel is SNMPv1v2ViewModel) return new SNMPv1v2();
            if (viewModel is SNMPv3ViewModel) return new SNMPv3();
            if (viewModel is FileSystemPasswordViewModel) return new FileSystemPassword();
            if (viewModel is PJLPasswordViewModel) return new PJLPassword();
            if (viewModel is PJLAccessCommandsViewModel) return new PJLAccessCommands();
            if (viewModel is FileSystemAccessProtocolsViewModel) return new FileSystemAccessProtocols();
            if (viewModel is StandardTCPIPPrintingViewModel) return new StandardTCPIPPrinting();
            if (viewModel is FileTransferProtocolViewModel) return new FileTransferProtocol();
            if (viewModel is AppleTalkViewModel) return new AppleTalk();
            if (viewModel is NovellViewModel) return new Novell();
            if (viewModel is RequireHTTPSRedirectViewModel) return new RequireHTTPSRedirect();
            if (viewModel is TelnetViewModel) return new Telnet();
            if (viewModel is RemoteFirmwareUpgradeViewModel) return new RemoteFirmwareUpgrade();
            if (viewModel is FTPFirmwareUpdateViewModel) return new FTPFirmwareUpdate();
            return new Summary();
        }
        /// <summary>
        /// Moves to the next menu section; on the last entry the index goes past the list.
        /// </summary>
        private void OnNextButtonClicked(object sender, RoutedEventArgs e)
        {
            this.ui_ListViewMenu.SelectedIndex++;
        }


        /// <summary>
        /// Clicking a row's checkbox selects that row, since the checkbox's DataContext is the item
        /// itself.
        /// </summary>
        private void OnListItemChecked(object sender, RoutedEventArgs e)
        {
            this.ui_ListViewMenu.SelectedItem = ((CheckBox)sender).DataContext;
        }
    }
}
