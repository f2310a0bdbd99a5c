/*
 * Keeps a file system password that is typed twice in step with the FileSystemPasswordViewModel
 * taken from DataContext, and shows a tooltip icon with the reason when the first entry fails
 * PLFileSystemPasswordValidationRule or the two entries differ. On load it fills both password
 * boxes from the view model and runs the change handler once, so the icon matches the stored
 * values before the user types. The hosting page attaches its own handler to the Next button
 * through SetNextButtonEvent.
 */
using System.Windows;
using System.Windows.Controls;
using IXVEVO.SCCM.PolicyManagement.ValidationRule;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// FileSystemPassword.xaml 的交互逻辑
    /// </summary>
    public partial class FileSystemPassword : UserControl, IGoToNextPage
    {
        public FileSystemPassword()
        {
            InitializeComponent();
            // Loaded can fire each time the control enters the visual tree, so the boxes are
            // refilled from the view model and checked again on every such entry.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(FileSystemPassword_Unloaded);
        }

        #region Events

        private void FileSystemPassword_Unloaded(object sender, RoutedEventArgs e)
        {
        }
        
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();
            FileSystemPasswordViewModel viewModel = this.DataContext as FileSystemPasswordViewModel;
            if (viewModel != null)
            {
                // PasswordBox.Password is not a dependency property and cannot be bound, so the
                // stored values are copied into the boxes by hand here and read back by hand in
                // the change handler.
                ui_systemPW1.Password = viewModel.FileSystemPassword;
                ui_systemPW2.Password = viewModel.FileSystemPassword2;
            }

            // Passing this as sender matches neither box, so no view model field is overwritten
            // and only the validation and tooltip update run.
            PasswordBox_systemPWChanged(this, null);
        }

        private void SetContent()
        {
            this.ui_Description.Text = "The file system password prevents unauthorized users from making changes to the file system configuration options and from performing a secure storage erase.";
        }

        #endregion

        #region IGoToNextPage Members

        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            // The handler is added, not swapped in, so each call attaches one more handler to the
            // same button.
            ui_NextButton.Click += handler;
        }

        #endregion

        #region Events

        #region File system password Events

        /// <summary>
        /// Copies the changed box into its view model field, then checks the pair in a fixed order.
        /// A validation rule failure on the first box wins over a mismatch, and a mismatch wins
        /// over success. The second box is only compared for equality with the first and never
        /// checked by the rule itself.
        /// </summary>
        private void PasswordBox_systemPWChanged(object sender, RoutedEventArgs e)
        {
            FileSystemPasswordViewModel viewModel = this.DataContext as FileSystemPasswordViewModel;
            if (viewModel == null)
            {
                return;
            }

            if (sender == this.ui_systemPW1)
            {
                viewModel.FileSystemPassword = this.ui_systemPW1.Password;
            }
            else if (sender == this.ui_systemPW2)
            {
                viewModel.FileSystemPassword2 = this.ui_systemPW2.Password;
            }
            PLFileSystemPasswordValidationRule passwordRule = new PLFileSystemPasswordValidationRule();
            ValidationResult passwordResult = passwordRule.Validate(this.ui_systemPW1.Password, null);
            if (!passwordResult.IsValid)
            {
                string errMsg = passwordResult.ErrorContent as string;
                this.ui_systemPWTooltip.Text = errMsg;
                this.ui_systemPWDTooltipImg.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                // Only the first box was run through the rule, so equality here is what makes the
                // second box acceptable. For example, "Abc12345" against "Abc12346" shows the
                // mismatch message even when the first entry is valid.
                if (this.ui_systemPW1.Password == this.ui_systemPW2.Password)
                {
                    viewModel.FileSystemPassword = this.ui_systemPW1.Password;
                    this.ui_systemPWDTooltipImg.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.ui_systemPWTooltip.Text = "Password values do not match.";
                    this.ui_systemPWDTooltipImg.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
        #endregion

        #endregion
    }
}
