using System.Windows;
using System.ComponentModel;
using IXVEVO.SCCM.PolicyManagement.ViewModel;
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
            PolicyWindowViewModel config = this.DataContext as PolicyWindowViewModel;
            
            // DataContext is expected to be a PolicyWindowViewModel; any other value leaves config
            // null and this line throws. A true DialogResult skips the prompt entirely.
            if(this.DialogResult != true && config.PolicyVM.IsDataChanged())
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

        private void On_ui_ListViewMenuSelectionChanged(object sender, SelectionChangedEventArgs e)
        {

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
