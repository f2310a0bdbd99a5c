/*
 * Code-behind for a wizard page that edits the admin password and the account lockout fields. On
 * Loaded it fills the fixed texts, copies both stored passwords from the AdminPasswordViewModel
 * into the password boxes, then runs both checks once so the warnings match the loaded values.
 * Password edits are copied into the view model and checked in turn against
 * PLUnifiedPasswordValidationRule, equality of the two boxes and the minimum-length box.
 * AdminEWSPassword is written only when all three checks pass. The lockout fields are checked by
 * hand through Validation.MarkInvalid, and the numeric boxes refuse non-digit typing and pasting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using IXVEVO.SCCM.Asset;
using IXVEVO.SCCM.PolicyManagement.ValidationRule;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// AdminPassword.xaml 
    /// </summary>
    public partial class AdminPassword : UserControl, IGoToNextPage
    {
        /// <summary>
        ///  Constructor
        /// </summary>
        public AdminPassword()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(this.AdminPassword_Unloaded);
        }


        /// <summary>
        ///  Unloaded handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AdminPassword_Unloaded(object sender, RoutedEventArgs e)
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
            SetDefaultTooltip();
            // With no AdminPasswordViewModel the boxes keep their current content, and the
            // password check below returns at once.
            AdminPasswordViewModel vm = this.DataContext as AdminPasswordViewModel;
            if (vm!=null)
            {
                this.ui_password1.Password = vm.AdminPassword1;
                this.ui_password2.Password = vm.AdminPassword2;
            }

            // Passing this as sender matches neither box, so the view model's passwords are not
            // overwritten and only the validation and warning run.
            PasswordBox_PasswordChanged(this, null);
            // The text-changed handler never reads its event args, so null is acceptable here.
            this.OnLockDurationAndResetAttempts_TextChanged(this, null);
        }

        /// <summary>
        /// set content
        /// </summary>
        private void SetContent()
        {
            this.ui_Description.Text = "The Admin (EWS) Password controls access to the configuration parameters of the printers.  If not set, anyone can access the configuration parameters.  To set this password, enter the password and then re-enter it to confirm.\n\nNote: The Admin Password is used by other configuration tools such as IXVEVO Web Jetadmin.  Any configuration tool using the Admin Password will need to synchronize with the Admin (EWS)Password.";
        }

        /// <summary>
        /// Set Default Tooltip
        /// </summary>
        private void SetDefaultTooltip()
        {
            this.ui_PWComplexityTooltip.Text = "The password must contain three of the following: uppercase letters, lowercase letters, numbers and special charaters.\nThis would enable the password complexity check on the device and can vary across device families.";
        }

        /// <summary>
        /// set next button event handler
        /// </summary>
        /// <param name="handler"></param>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            // Each call adds another subscription, so calling it twice runs the handler twice per
            // click.
            ui_NextButton.Click += handler;
        }

        /// <summary>
        /// Validate the password
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            AdminPasswordViewModel vm = this.DataContext as AdminPasswordViewModel;
            if (vm == null)
            {
                return;
            }

            // The sender decides which view model property receives the typed text; the validation
            // below runs whichever box changed.
            if (sender == ui_password1)
            {
                vm.AdminPassword1 = ui_password1.Password;
            }

            if (sender == ui_password2)
            {
                vm.AdminPassword2 = ui_password2.Password;
            }

            PLUnifiedPasswordValidationRule validator = new PLUnifiedPasswordValidationRule();
            // Only the first box is checked against the complexity rule; the second box is only
            // compared with it for equality.
            ValidationResult result = validator.Validate(ui_password1.Password, null);
            if (!result.IsValid)
            {
                string message = result.ErrorContent as string;
                this.ui_PWDTooltip.Text = message;
                this.ui_PWDtooltipImage.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                if (ui_password1.Password == ui_password2.Password)
                {
                    // If the minimum length box is empty or not a number, TryParse leaves 0 and
                    // the length check never fails. For example, a minimum of "8" with the
                    // password "abc12" (5 characters) shows the warning.
                    int minLength = 0;
                    int.TryParse(ui_MinimumPWLength.Text, out minLength);
                    if (ui_password1.Password.Length < minLength)
                    {
                        string message = ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_Admin(EWS)Password");
                        // The message reuses the resource text by replacing the word "blank"; if
                        // the text lacks that word, it is shown unchanged.
                        message = message.Replace("blank", "less than \"Minimum Password Length\"");
                        this.ui_PWDTooltip.Text = message;
                        this.ui_PWDtooltipImage.Visibility = System.Windows.Visibility.Visible;
                        // Returning here leaves AdminEWSPassword at its last accepted value.
                        return;
                    }
                    // This is the only place AdminEWSPassword is set, so it changes only when the
                    // password passes the rule, both boxes match and the minimum length is met.
                    vm.AdminEWSPassword = ui_password1.Password;
                    // Only the icon is hidden; the tooltip keeps its last message, which is not
                    // visible while the icon is collapsed.
                    this.ui_PWDtooltipImage.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    this.ui_PWDTooltip.Text = "Password values do not match.";
                    this.ui_PWDtooltipImage.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }


        /// <summary>
        /// validate Lock duration and reset duration values manually
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLockDurationAndResetAttempts_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Errors added with MarkInvalid stay until cleared, so both fields are cleared first;
            // otherwise a corrected value would stay marked invalid.
            BindingExpression resetAttemptsBE = BindingOperations.GetBindingExpression(this.ui_ResetAttemptsAfter, TextBox.TextProperty);
            BindingExpressionBase resetAttemptsBEB = BindingOperations.GetBindingExpressionBase(this.ui_ResetAttemptsAfter, TextBox.TextProperty);
            Validation.ClearInvalid(resetAttemptsBEB);

            BindingExpression lockDurationBE = BindingOperations.GetBindingExpression(this.ui_LockoutDuration, TextBox.TextProperty);
            BindingExpressionBase lockDurationBEB = BindingOperations.GetBindingExpressionBase(this.ui_LockoutDuration, TextBox.TextProperty);
            Validation.ClearInvalid(lockDurationBEB);

            PLAdminResetAttemptsValidationRule resetAttemptsRule = new PLAdminResetAttemptsValidationRule();
            PLAdminLockoutDurationValidationRule lockoutDurationRule = new PLAdminLockoutDurationValidationRule();

            ValidationResult resetAttemptsResult = resetAttemptsRule.Validate(ui_ResetAttemptsAfter.Text, null);
            ValidationResult lockoutDurationResult = lockoutDurationRule.Validate(ui_LockoutDuration.Text, null);

            if (!resetAttemptsResult.IsValid)
            {
                // ValidationError needs a rule instance; the error content is then replaced with
                // the message from the page's own rule.
                var error = new ValidationError(new ExceptionValidationRule(), resetAttemptsBE);
                error.ErrorContent = resetAttemptsResult.ErrorContent;
                Validation.MarkInvalid(resetAttemptsBEB, error);
            }
            if (!lockoutDurationResult.IsValid)
            {
                var error = new ValidationError(new ExceptionValidationRule(), lockDurationBE);
                error.ErrorContent = lockoutDurationResult.ErrorContent;
                Validation.MarkInvalid(lockDurationBEB, error);
            }

            int resetAttemptTime, lockDurationTime;
            // A value that does not parse, such as an empty box, becomes 0 for the comparison
            // below.
            int.TryParse(ui_ResetAttemptsAfter.Text, out resetAttemptTime);
            int.TryParse(ui_LockoutDuration.Text, out lockDurationTime);
            // Cross-field check. When the reset time is between 5 and 1800 and is greater than the
            // lockout duration, the lockout box is marked invalid. For example, reset 300 with
            // lockout 120 is flagged, while lockout 300 is not. An empty lockout (0) is flagged
            // whenever the reset time is in range.
            if (resetAttemptTime >= 5 && resetAttemptTime <= 1800 && resetAttemptTime > lockDurationTime)
            {
                // This can add a second error to the lockout box on top of the one from its own
                // rule.
                var error = new ValidationError(new ExceptionValidationRule(), lockDurationBE);
                error.ErrorContent = ValidationMessageGetter.GetResource("Policy_AdminEWSPassword_LockoutDuration(seconds)_Reset");
                Validation.MarkInvalid(lockDurationBEB, error);
            }
        }

        /// <summary>
        /// ui_MaxAttempts ui_ResetAttemptsAfter ui_LockoutDuration  check
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNumericTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed text, so non-numeric characters never
            // reach the box.
            if (!ValidationHelper.IsNumericString(e.Text))
                e.Handled = true;
        }

        /// <summary>
        /// Don't paste non-numeric content to Ui_LockDuratin
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNumericTextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // Only string data is checked; any other clipboard format is always refused.
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                if (!ValidationHelper.IsNumericString((String)e.DataObject.GetData(typeof(String))))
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
