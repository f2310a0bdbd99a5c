/*
 * Code-behind for the PJL password policy page. On load it copies both password values from the
 * PJLPasswordViewModel into the two PasswordBoxes. It then decides whether the remediation toggle
 * is usable and runs the validation pass once. Each later PasswordBox change pushes that box's
 * value back into the view model and revalidates: the first box is checked against
 * PLPjlPasswordValidationRule, and then the two boxes must match. Numeric-only handlers filter
 * typed and pasted text.
 */
using IXVEVO.SCCM.Asset.Converter;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using IXVEVO.SCCM.PolicyManagement.ValidationRule;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using System.ComponentModel;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Interaction logic for PJLPassword.xaml
    /// </summary>
    public partial class PJLPassword : UserControl, IGoToNextPage
    {
        public PJLPassword()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(PJLPassword_Unloaded);
        }

        void PJLPassword_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();

            // When DataContext is not a PJLPasswordViewModel, the boxes stay as they are and the
            // remediation toggle falls into the enabled branch.
            PJLPasswordViewModel model = DataContext as PJLPasswordViewModel;
            if (model != null)
            {
                // PasswordBox.Password is not a dependency property and cannot be bound, so the
                // values are copied by hand.
                this.ui_PJLPW1.Password = model.PJLPassword;
                this.ui_PJLPW2.Password = model.PJLPassword2;
            }
            // The toggle is locked and the tooltip shown only when all of these hold: remediation
            // comes from the printer, the item is checked, and check_relatedVM_item reports false.
            if (model != null && model.Remediation == RemediationType.FromPrinter &&
                model.IsChecked == true && !model.check_relatedVM_item())
            {
                this.ui_Remediation.IsEnabled = false;
                this.ui_RemediationTooltip.Visibility = Visibility.Visible;
            }
            else
            {
                this.ui_RemediationTooltip.Visibility = Visibility.Hidden;
                this.ui_Remediation.IsEnabled = true;
            }
            // Here the sender is the page itself, not either box, so no view model value is
            // overwritten and only validation and tooltip updates run.
            PasswordBox_PJLPWChanged(this, null);
        }

        private void SetContent()
        {
            this.ui_Description.Text = @"Setting the PJL Password helps prevent unauthorized access to the printer using PJL (Printer Job Language) commands.  It is highly recommended to set the PJL Password.";
            this.ui_RemediationTooltipMSG.Text = "PJL Password remediation requires the ability to print over TCP/IP Enable Standard TCP/IP Printing to allow remediation of PJL Password.";
        }

        /// <summary>
        /// Typing is blocked when the text it would produce, the current text with the input
        /// inserted at the caret, matches the NumberOnlyAllow pattern.
        /// </summary>
        private void PWBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            System.Text.RegularExpressions.Regex numberOnlyRegex = new System.Text.RegularExpressions.Regex(IXVEVO.SCCM.Asset.Validator.InputLimitation.NumberOnlyAllow);

            e.Handled = numberOnlyRegex.IsMatch(
                (sender as TextBox).Text.Insert(
                (sender as TextBox).SelectionStart, e.Text));
        }

        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }

        /// <summary>
        /// Each call first stores the changed box's value and then revalidates both boxes together,
        /// so the error tooltip reflects the pair, not just the edited box.
        /// </summary>
        private void PasswordBox_PJLPWChanged(object sender, RoutedEventArgs e)
        {
            PJLPasswordViewModel viewmodel = this.DataContext as PJLPasswordViewModel;
            if (viewmodel == null)
            {
                return;
            }
            if(sender==ui_PJLPW1)
            viewmodel.PJLPassword = this.ui_PJLPW1.Password;
            else if (sender==ui_PJLPW2)    viewmodel.PJLPassword2 = this.ui_PJLPW2.Password;

            // Only the first box goes through the validation rule; the second is checked just for
            // equality with it.
            var result=new PLPjlPasswordValidationRule().Validate(ui_PJLPW1.Password,null);
            if (result.IsValid == false)
            {
                string errormessage = result.ErrorContent as string;
                ui_PJLPWTooltip.Text = errormessage;
                ui_PJLPWTooltipImg.Visibility = Visibility.Visible;
            }
            else
            {
                // For example, a valid first password "1234" and a second value "12" lead to the
                // mismatch message until both strings are identical.
                if (ui_PJLPW1.Password == ui_PJLPW2.Password)
                {
                    viewmodel.PJLPassword = this.ui_PJLPW1.Password;
                    ui_PJLPWTooltipImg.Visibility = Visibility.Hidden;
                }
                else
                {
                    ui_PJLPWTooltip.Text = "Password values do not match.";
                    ui_PJLPWTooltipImg.Visibility = Visibility.Visible;
                }
            }
        }

        private void ui_Remediation_SwitchClick(object sender, RoutedEventArgs e)
        {
            // The related view model is updated only when the toggle ends up checked; switching it
            // off does nothing here.
            if (ui_Remediation.IsChecked.Value)
            {
                PJLPasswordViewModel viewmodel = this.DataContext as PJLPasswordViewModel;
                if (viewmodel == null)
                {
                    return;
                }
                viewmodel.updateRelatedVM();
            }
        }

        private void OnNumericTextBox_PreviewTextInput(object sender,
            TextCompositionEventArgs e)
        {
            // Typed text that ValidationHelper does not accept as numeric is marked handled, so it
            // never reaches the box.
            if (!ValidationHelper.IsNumericString(e.Text))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// A paste goes through only when it carries string data that passes the numeric check; a
        /// paste with no string data is always cancelled.
        /// </summary>
        private void OnNumericTextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                if (!ValidationHelper.IsNumericString(
                    (string)e.DataObject.GetData(typeof(string))))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }



    }
}
