/*
 * Final wizard page: it shows the summary items grouped by their GroupName property and closes the
 * host window when Save is pressed. On Loaded it sets up grouping on the default view of the
 * list's ItemsSource, then asks the SummaryViewModel to refresh. Save closes the window with a
 * true result when the view model is valid, or after a Yes answer when it is not. Without a
 * SummaryViewModel the window closes with false. SetTitle only stores the title in _Title.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using IXVEVO.SCCM.Asset;
using System.Windows.Threading;
using IXVEVO.SCCM.HPSMInterface.Resources.Converter;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Summary.xaml 的交互逻辑
    /// </summary>
    public partial class Summary : UserControl, ITitleSettable
    {
        // custom fields
        public string _Title = string.Empty;

        // Constructor region
        #region Constructor

        public Summary()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        #endregion

        // Event handler region
        #region Event handler

        /// <summary>
        /// Set the init data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // set up summary group
            System.Windows.Data.CollectionView collectionView = (CollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(ui_SummaryList.ItemsSource);
            // Loaded can fire again when the page re-enters the visual tree, so the groups are
            // cleared first to avoid adding a second, duplicate grouping level.
            collectionView.GroupDescriptions.Clear();
            System.Windows.Data.PropertyGroupDescription groupDesc = new System.Windows.Data.PropertyGroupDescription();
            groupDesc.PropertyName = "GroupName";
            collectionView.GroupDescriptions.Add(groupDesc);

            SetContent();
            if (this.DataContext == null) return;
            (this.DataContext as SummaryViewModel).Refresh();
        }


        private void SetContent()
        {
        }
        #endregion

        // private method region
        #region Custom functions

        /// <summary>
        /// Write the setting value and close the window.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSaveButtonClick(object sender, RoutedEventArgs e)
        {

            // A DataContext that is not a SummaryViewModel takes the last branch and the window
            // closes with a cancel result.
            SummaryViewModel vm = this.DataContext as SummaryViewModel;
            if (vm != null)
            {
                if (!vm.IsValid)
                {
                    var message = "stringinvalidpolicysave";
                    // LanguageConverter turns the resource key into the localized text for the
                    // dialog body.
                    string dialogMessage = new LanguageConverter().Convert(message, null, null, null) as string;
                    CommonDialog dialog = new CommonDialog(CommonDialog.CommonDialogType.YesNo, "Invalid Policy"
                        , dialogMessage, "Yes", "No");
                    bool? dialogResult = dialog.ShowDialog();
                    // A No answer or a dialog closed without an answer (false or null) leaves the
                    // window open so the policy can still be edited.
                    if (dialogResult == true)
                    {
                        Window parent = Window.GetWindow(this);
                        // Setting DialogResult only works on a window opened with ShowDialog;
                        // otherwise WPF throws InvalidOperationException.
                        parent.DialogResult = true;
                        parent.Close();
                    }
                }
                else
                {
                    Window parent = Window.GetWindow(this);
                    parent.DialogResult = true;
                    parent.Close();
                }
            }
            else
            {
                Window parent = Window.GetWindow(this);
                // False tells the code that opened the window that nothing was saved.
                parent.DialogResult = false;
                parent.Close();
            }
        }
        #endregion

        #region ITitleSettable

        public void SetTitle(string title)
        {
            // Only stored here; nothing else shown here reads _Title.
            this._Title = title;
        }

        #endregion
    }
}
