/*
 * Keeps the SNMPv3 policy fields in step with the SNMPv3ViewModel taken from DataContext and shows
 * each field's problem either as a tooltip icon or as a WPF validation error on the text box. On
 * load it copies the stored passwords into the password boxes, sets SNMPv3State from
 * check_relatedVM_item, and then runs every field handler once so the error state matches the
 * stored values. The minimum password length field feeds both passphrase length checks, so
 * changing it re-runs them, and turning the switch on or off re-runs or hides the icon-based
 * checks. Lockout duration and reset attempts are checked together and marked through
 * Validation.MarkInvalid on their bindings.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using IXVEVO.SCCM.PolicyManagement.ValidationRule;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// SNMPv3.xaml 的交互逻辑
    /// </summary>
    public partial class SNMPv3 : UserControl, IGoToNextPage
    {
        public SNMPv3()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(SNMPv3_Unloaded);
        }
        #region Events

        private void SNMPv3_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();
            SetDefaultTooltip();
            SNMPv3ViewModel viewModel = this.DataContext as SNMPv3ViewModel;
            if (viewModel != null)
            {
                // PasswordBox.Password cannot be bound, so all four passphrase boxes are filled by
                // hand from the view model.
                ui_Authentication1.Password = viewModel.Authentication1;
                ui_Authentication2.Password = viewModel.Authentication2;
                ui_Privacy1.Password = viewModel.Privacy1;
                ui_Privacy2.Password = viewModel.Privacy2;
                //This is to invoke the setter of SNMPv3UserName
                var userName = viewModel.SNMPv3UserName;
                viewModel.SNMPv3UserName = userName;
            }

            // Without an SNMPv3ViewModel both branches are skipped. When the check returns true,
            // the switch is disabled through the SNMPv3State binding and the icon explains why.
            if (viewModel != null && viewModel.check_relatedVM_item())
            {
                // The check turns SNMPv3 on in the label without a notice, so the switch reads it
                // again.
                ui_SNMPv3.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty).UpdateTarget();
                viewModel.SNMPv3State = false;
                ui_SNMPv3InfoTooltip.Visibility = System.Windows.Visibility.Visible;
            }
            else if (viewModel != null)
            {
                viewModel.SNMPv3State = true;
                ui_SNMPv3InfoTooltip.Visibility = System.Windows.Visibility.Hidden;
            }

            // Each handler is called with this as sender, which matches none of the fields, so no
            // view model value is overwritten and only the checks run. The minimum length handler
            // already runs both passphrase checks, so privacy and authentication are checked twice
            // here, with the same result.
            TextBox_SnmpV3UserNameChanged(this, null);
            TextBox_MinimumPWLengthChanged(this, null);
            PasswordBox_PrivacyChanged(this, null);
            PasswordBox_AuthenticationChanged(this, null);
            OnLockDurationAndResetAttempts_TextChanged(this, null);
        }

        private void SetContent()
        {
            this.ui_Description.Text = "SNMPv3 is considered more secure than SNMP v1/v2, and is the recommended SNMP protocol for use in IXVEVO Printers.  Enter the information requested to correctly setup SNMPv3.";
        }

        private void SetDefaultTooltip()
        {
            this.ui_PWComplexityTooltip.Text = "The password must contain three of the following: uppercase letters, lowercase letters, numbers and special charaters.\nThis would enable the password complexity check on the device and can vary across device families.";
            this.ui_SNMPv3InfoTooltipMSG.Text = "Disable is an unavailable choice for SNMPv3 because SNMPv1 is disabled. One SNMP protocol must be enabled for assessment. In order to disabled SNMPv3, SNMPv1 must be set to Read and Write access.";
        }

        #endregion

        #region IGoToNextPage Members

        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }

        #endregion

        #region SNMPv3 Switch Event

        /// <summary>
        /// Click is raised by user interaction and not by programmatic changes to IsChecked, so the
        /// related view model is updated only when the user flips the switch.
        /// </summary>
        private void ui_SNMPv3_SwitchClick(object sender, RoutedEventArgs e) {
            (this.DataContext as SNMPv3ViewModel).updateRelatedVM();
        }

        #endregion

        #region UserName Textbox Events

        /// <summary>
        /// When the switch is explicitly off, the icon is hidden and the rule is skipped. A null
        /// IsChecked is not equal to false, so an indeterminate switch is still validated.
        /// </summary>
        private void TextBox_SnmpV3UserNameChanged(object sender, RoutedEventArgs e)
        {
            SNMPv3ViewModel viewModel = this.DataContext as SNMPv3ViewModel;
            if (viewModel == null)
            {
                return;
            }

            if (sender == this.ui_SNMPv3UserName)
            {
                viewModel.SNMPv3UserName.value = this.ui_SNMPv3UserName.Text;
            }

            if (ui_SNMPv3.IsChecked == false)
            {
                this.ui_SNMPv3UserNameTooltipImg.Visibility = System.Windows.Visibility.Hidden;
                return;
            }

            PLSnmpV3UserNameValidationRule userNameRule = new PLSnmpV3UserNameValidationRule();
            ValidationResult userNameResult = userNameRule.Validate(this.ui_SNMPv3UserName.Text, null);

            if (userNameResult.IsValid)
            {
                viewModel.SNMPv3UserName.value = this.ui_SNMPv3UserName.Text;
                this.ui_SNMPv3UserNameTooltipImg.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                string errMsg = userNameResult.ErrorContent as string;
                this.ui_SNMPv3UserNameTooltip.Text = errMsg;
                this.ui_SNMPv3UserNameTooltipImg.Visibility = System.Windows.Visibility.Visible;
            }
        }
        #endregion

        #region Minimum password length Textbox Events

        /// <summary>
        /// Unlike the user name check, this one is not gated by the switch and runs whatever its
        /// state.
        /// </summary>
        private void TextBox_MinimumPWLengthChanged(object sender, RoutedEventArgs e)
        {
            SNMPv3ViewModel viewModel = this.DataContext as SNMPv3ViewModel;
            if (viewModel == null)
            {
                return;
            }

            if (sender == this.ui_MinimumPWLength)
            {
                viewModel.MinimumPasswordLength.value = this.ui_MinimumPWLength.Text;
            }

            PLSnmpV3MinPasswordLengthValidationRule minLengthRule = new PLSnmpV3MinPasswordLengthValidationRule();
            ValidationResult minLengthResult = minLengthRule.Validate(this.ui_MinimumPWLength.Text, null);
            if (minLengthResult.IsValid)
            {
                viewModel.MinimumPasswordLength.value = this.ui_MinimumPWLength.Text;
                this.ui_MinimumPWLengthTooltipImg.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                string errMsg = minLengthResult.ErrorContent as string;
                this.ui_MinimumPWLengthTooltip.Text = errMsg;
                this.ui_MinimumPWLengthTooltipImg.Visibility = System.Windows.Visibility.Visible;
            }
            // Both passphrase checks compare their length against this field, so they are re-run
            // to pick up the new minimum right away.
            PasswordBox_AuthenticationChanged(this, null);
            PasswordBox_PrivacyChanged(this, null);
        }

        #endregion

        #region Authentication Password Events

        /// <summary>
        /// Checks run in this order: the rule on the first box, then equality of the two boxes,
        /// then length against the minimum. AuthenticationPassphrase is written only when all three
        /// pass, so after any failure it keeps its earlier value.
        /// </summary>
        private void PasswordBox_AuthenticationChanged(object sender, RoutedEventArgs e)
        {
            SNMPv3ViewModel viewModel = this.DataContext as SNMPv3ViewModel;
            if (viewModel == null)
            {
                return;
            }

            if (sender == this.ui_Authentication1)
            {
                viewModel.Authentication1 = this.ui_Authentication1.Password;
            }
            else if (sender == this.ui_Authentication2)
            {
                viewModel.Authentication2 = this.ui_Authentication2.Password;
            }

            PLSnmpV3AuthPassphraseValidationRule authenticationRule = new PLSnmpV3AuthPassphraseValidationRule();
            ValidationResult authenticationResult = authenticationRule.Validate(this.ui_Authentication1.Password, null);
            if (!authenticationResult.IsValid)
            {
                string errMsg = authenticationResult.ErrorContent as string;
                this.ui_AuthenticationTooltip.Text = errMsg;
                this.ui_AuthenticationTooltipImg.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                if (this.ui_Authentication1.Password == this.ui_Authentication2.Password)
                {
                    int minimumLength = 0;
                    // If the text does not parse, minimumLength ends up 0 and the length test can
                    // never fail. With "12" in the field, a matching 10-character passphrase that
                    // passes the rule is still rejected here.
                    int.TryParse(ui_MinimumPWLength.Text, out minimumLength);
                    if (this.ui_Authentication1.Password.Length < minimumLength)
                    {
                        string errMsg = ValidationMessageGetter.GetResource("Policy_SNMPv3_Passphrase");
                        // Every "8" character in the resource message is replaced by the quoted
                        // field name, so the text points at the configured minimum.
                        errMsg = errMsg.Replace("8", "\"Minimum Password Length\"");
                        this.ui_AuthenticationTooltip.Text = errMsg;
                        this.ui_AuthenticationTooltipImg.Visibility = System.Windows.Visibility.Visible;
                        return;
                    }

                    viewModel.AuthenticationPassphrase = this.ui_Authentication1.Password;
                    this.ui_AuthenticationTooltipImg.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.ui_AuthenticationTooltip.Text = "Password values do not match.";
                    this.ui_AuthenticationTooltipImg.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        #endregion

        #region Privacy Password Events

        /// <summary>
        /// Follows the same order and rules as the authentication check: rule on the first box,
        /// equality with the second box, then minimum length, with PrivacyPassphrase written only
        /// when all three pass.
        /// </summary>
        private void PasswordBox_PrivacyChanged(object sender, RoutedEventArgs e)
        {
            SNMPv3ViewModel viewModel = this.DataContext as SNMPv3ViewModel;
            if (viewModel == null)
            {
                return;
            }

            if (sender == this.ui_Privacy1)
            {
                viewModel.Privacy1 = this.ui_Privacy1.Password;
            }
            else if (sender == this.ui_Privacy2)
            {
                viewModel.Privacy2 = this.ui_Privacy2.Password;
            }
            PLSnmpV3PrivacyPassphraseValidationRule privacyRule = new PLSnmpV3PrivacyPassphraseValidationRule();
            ValidationResult privacyResult = privacyRule.Validate(this.ui_Privacy1.Password, null);
            if (!privacyResult.IsValid)
            {
                string errMsg = privacyResult.ErrorContent as string;
                this.ui_PrivacyTooltip.Text = errMsg;
                this.ui_PrivacyTooltipImg.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                if (this.ui_Privacy1.Password == this.ui_Privacy2.Password)
                {
                    int minimumLength = 0;
                    int.TryParse(ui_MinimumPWLength.Text, out minimumLength);
                    if (this.ui_Privacy1.Password.Length < minimumLength)
                    {
                        string errMsg = ValidationMessageGetter.GetResource("Policy_SNMPv3_Passphrase_Privacy");
                        // The privacy wording replaces each "8" with a longer phrase that includes
                        // "less than", because its resource text differs from the authentication
                        // one.
                        errMsg = errMsg.Replace("8", "less than \"Minimum Password Length\"");
                        this.ui_PrivacyTooltip.Text = errMsg;
                        this.ui_PrivacyTooltipImg.Visibility = System.Windows.Visibility.Visible;
                        return;
                    }
                    viewModel.PrivacyPassphrase = this.ui_Privacy1.Password;
                    this.ui_PrivacyTooltipImg.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    this.ui_PrivacyTooltip.Text = "Password values do not match.";
                    this.ui_PrivacyTooltipImg.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        #endregion

        #region Lockout Duration & Reset Attempts Events

        /// <summary>
        /// Receives a null argument when called from OnLoaded, which is harmless because e is never
        /// read.
        /// </summary>
        private void OnLockDurationAndResetAttempts_TextChanged(object sender, TextChangedEventArgs e)
        {
            BindingExpression resetAttemptsBE = System.Windows.Data.BindingOperations.GetBindingExpression(this.ui_ResetAttemptsAfter, TextBox.TextProperty);
            var resetAttemptsBEB = BindingOperations.GetBindingExpressionBase(this.ui_ResetAttemptsAfter, TextBox.TextProperty);
            // Errors left from the previous run are cleared first, so the marks reflect only the
            // current text of both boxes.
            Validation.ClearInvalid(resetAttemptsBEB);

            BindingExpression lockDurationBE = System.Windows.Data.BindingOperations.GetBindingExpression(this.ui_LockoutDuration, TextBox.TextProperty);
            var lockDurationBEB = BindingOperations.GetBindingExpressionBase(this.ui_LockoutDuration, TextBox.TextProperty);
            Validation.ClearInvalid(lockDurationBEB);

            int resetAttemptsAfter;
            int lockDuration = 0;
            // Text that does not parse gives 0. A reset value of 0 falls below the lower bound of
            // the cross-field test, so it only reaches the single-field rule.
            int.TryParse(this.ui_ResetAttemptsAfter.Text, out resetAttemptsAfter);
            int.TryParse(this.ui_LockoutDuration.Text, out lockDuration);

            PLSnmpV3ResetAttemptsValidationRule resetAttemptsRule = new PLSnmpV3ResetAttemptsValidationRule();
            PLSnmpV3LockoutDurationValidationRule lockoutDurationRule = new PLSnmpV3LockoutDurationValidationRule();
            ValidationResult resetAttemptsResult = resetAttemptsRule.Validate(this.ui_ResetAttemptsAfter.Text, null);
            ValidationResult lockoutDurationResult = lockoutDurationRule.Validate(this.ui_LockoutDuration.Text, null);
            if (!resetAttemptsResult.IsValid)
            {
                // The ExceptionValidationRule instance only fills the rule slot that
                // ValidationError requires; the message comes from the rule result.
                var error = new ValidationError(new ExceptionValidationRule(), resetAttemptsBE) { ErrorContent = resetAttemptsResult.ErrorContent };
                Validation.MarkInvalid(resetAttemptsBEB, error);
            }
            if (!lockoutDurationResult.IsValid)
            {
                var error = new ValidationError(new ExceptionValidationRule(), lockDurationBE) { ErrorContent = lockoutDurationResult.ErrorContent };
                Validation.MarkInvalid(lockDurationBEB, error);
            }

            // Applies only when reset attempts lies in 5..1800 and is strictly greater than the
            // lockout duration. Reset 60 with lockout 30 marks the lockout box; reset 60 with
            // lockout 60 does not; reset 10 with unparsable lockout text (read as 0) marks it.
            if (resetAttemptsAfter >= 5 && resetAttemptsAfter <= 1800 && resetAttemptsAfter > lockDuration)
            {
                var error = new ValidationError(new ExceptionValidationRule(), lockDurationBE);
                error.ErrorContent = ValidationMessageGetter.GetResource("Policy_SNMPv3_LockoutDuration(seconds)_Reset");
                Validation.MarkInvalid(lockDurationBEB, error);
            }
        }

        #endregion

        private void ui_SNMPv3_Checked(object sender, RoutedEventArgs e)
        {
            // The switch is passed on as sender, which matches none of the fields, so only the
            // user name check runs and no value is written.
            TextBox_SnmpV3UserNameChanged(sender, e);

            TextBox_MinimumPWLengthChanged(this, null);
            PasswordBox_PrivacyChanged(this, null);
            PasswordBox_AuthenticationChanged(this, null);
        }

        private void ui_SNMPv3_Unchecked(object sender, RoutedEventArgs e)
        {
            // Only the icons are hidden. The lockout and reset attempts marks are left as they
            // are, and any later edit to a passphrase or minimum length field can show its icon
            // again.
            ui_SNMPv3UserNameTooltipImg.Visibility = System.Windows.Visibility.Hidden;
            ui_MinimumPWLengthTooltipImg.Visibility = System.Windows.Visibility.Hidden;
            ui_AuthenticationTooltipImg.Visibility = System.Windows.Visibility.Hidden;
            ui_PrivacyTooltipImg.Visibility = System.Windows.Visibility.Hidden;
        }
       #region PW Length Input Validation
        /// <summary>
        /// PreviewTextInput runs before the text is inserted, so setting Handled drops the
        /// keystroke.
        /// </summary>
        private void ui_MinimumPWLength_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!IsNumericString(e.Text))
            {
                e.Handled = true;
            }
        }
        private bool IsNumericString(string text)
        {
            // The pattern matches any run of characters other than digits, '.' and '-'. For
            // example "12" passes and "1a" fails, and an empty string counts as numeric because
            // nothing matches.
            Regex regex = new Regex("[^0-9.-]+");
            return !regex.IsMatch(text);
        }
        private void ui_MinimumPWLength_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // A paste of non-text data is cancelled in the else branch, so only text made solely
            // of digits, dots and minus signs can be pasted.
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = (String)e.DataObject.GetData(typeof(String));

                if (!IsNumericString(text))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }
        #endregion
    }
}
