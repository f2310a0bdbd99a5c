/*
 * Code-behind for a WPF page that collects SNMP v1/v2 read and read/write community names, each
 * typed twice in password boxes. On load it copies the stored names from the SNMPv1v2ViewModel
 * into the boxes. It then runs both checks once and afterwards wires the mode combo box and the
 * default-credential switch to rerun them. Each check writes the edited box to the view model,
 * validates the first entry with a rule, and compares the two entries. A matching pair is stored
 * as the combined name; otherwise a warning icon shows the reason in its tooltip.
 */
using System.Windows;
using System.Windows.Controls;
using IXVEVO.SCCM.PolicyManagement.ValidationRule;
using System.Windows.Controls.Primitives;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Interaction logic for SNMPv1v2.xaml
    /// </summary>
    public partial class SNMPv1v2 : UserControl, IGoToNextPage
    {
        public SNMPv1v2()
        {
            InitializeComponent();
            // Loaded is used instead of the constructor because DataContext and the named
            // controls' bindings are only reliably in place once the control is in the visual
            // tree.
            this.Loaded +=new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(SNMPv1v2_Unloaded);
        }

        void SNMPv1v2_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();

            // PasswordBox.Password is not a dependency property and cannot be data-bound, so the
            // four per-box values are copied from the view model by hand here.
            SNMPv1v2ViewModel vm = this.DataContext as SNMPv1v2ViewModel;
            if (vm != null)
            {
                ui_Read_CommunityName1.Password = vm.Read_CommunityName1;
                ui_Read_CommunityName2.Password = vm.Read_CommunityName2;
                ui_ReadWrite_CommunityName1.Password = vm.ReadWrite_CommunityName1;
                ui_ReadWrite_CommunityName2.Password = vm.ReadWrite_CommunityName2;
            }
            // When the related view model item check passes, the mode can't be changed here.
            // The check sets the mode on the label without a notice, so the box reads it again.
            if (vm != null && vm.check_relatedVM_item())
            {
                // The combo box target is refreshed before the SelectionChanged handler is
                // attached below, so this refresh does not trigger the checks a second time.
                ui_SNMP1.GetBindingExpression(Selector.SelectedItemProperty).UpdateTarget();
                ui_SNMP1.IsEnabled = false;
            }
            else
            {
                ui_SNMP1.IsEnabled = true;
            }                            

            // The sender is this control, not a password box, so neither per-box branch in the
            // checks runs. Only validation and the combined-name update happen for the loaded
            // values.
            PasswordBox_Read_CommunityChanged(this, null);
            PasswordBox_ReadWrite_CommunityChanged(this, null);
            // Both handlers are attached only after the initial checks, so setting up the page
            // does not fire them.
            ui_EnableDefaultCredentialAccess.SwitchClick += new RoutedEventHandler(ui_EnableDefaultCredentialAccess_Click);
            ui_SNMP1.SelectionChanged += new SelectionChangedEventHandler(ui_SNMP1_ComboBoxChanged);
        }

        /// <summary>
        /// Toggling default credentials changes whether an empty pair counts as acceptable, so both
        /// checks are rerun.
        /// </summary>
        void ui_EnableDefaultCredentialAccess_Click(object sender, RoutedEventArgs e)
        {            
            PasswordBox_Read_CommunityChanged(this, null);
            PasswordBox_ReadWrite_CommunityChanged(this, null);
        }
        /// <summary>
        /// A mode change can switch between the disabled early exit and full validation, so both
        /// pairs are rechecked.
        /// </summary>
        private void ui_SNMP1_ComboBoxChanged(object sender, SelectionChangedEventArgs e)
        {
            
            PasswordBox_Read_CommunityChanged(this, null);
            PasswordBox_ReadWrite_CommunityChanged(this, null);
        }

        private void SetContent()
        {
            ui_Description.Text = "These settings provide support for specific tools that rely on SNMP v1/v2 for device discovery and status.  To increase security, the Read Only Enabled selection is highly recommended for the SNMP v1/v2 setting.  Once selected, enter the Read Community Name, and then re-enter it to confirm.";
            ui_EnableDefaultCredentialAccessTooltip.Text = "Using default credentials is enabled. When enabled the device will also accept the credentials (\"public\" or \"internal\" for the Read Community Name and the Read/Write Community Name) as access credentials.";
        }

        #region IGoToNextPage Members

        /// <summary>
        /// Each call adds another handler to the Next button's Click event; earlier handlers stay
        /// attached.
        /// </summary>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }

        #endregion

        /// <summary>
        /// Handles edits in either read community box. The read/write check below follows the same
        /// steps with its own controls and validation rule.
        /// </summary>
        void PasswordBox_Read_CommunityChanged(object sender, RoutedEventArgs e)
        {
            // When the selected mode's string is "disable", the warning is hidden and nothing is
            // written to the view model.
            if (ui_SNMP1.SelectedValue != null && ui_SNMP1.SelectedItem.ToString() == "disable")
            {
                ui_Read_CommunityTooltipImg.Visibility = Visibility.Hidden;
                return;
            }
            SNMPv1v2ViewModel vm = this.DataContext as SNMPv1v2ViewModel;
            if (vm == null)
            {
                return;
            }
            // The per-box value is written before any validation, so the view model holds what was
            // typed even when it is invalid or mismatched.
            if (sender == ui_Read_CommunityName1)
            {
                vm.Read_CommunityName1 = ui_Read_CommunityName1.Password;
            }
            else if (sender == ui_Read_CommunityName2)
            {
                vm.Read_CommunityName2 = ui_Read_CommunityName2.Password;
            }

            // With default credentials on and both boxes empty, the warning is cleared and
            // validation is skipped. ReadCommunityName keeps its previous value.
            if (ui_EnableDefaultCredentialAccess.IsChecked == true
                && string.IsNullOrEmpty(ui_Read_CommunityName1.Password) && string.IsNullOrEmpty(ui_Read_CommunityName2.Password))
            {
                ui_Read_CommunityTooltipImg.Visibility = Visibility.Hidden;
                return;
            }

            // Only the first box is run through the rule, and the second is checked only by
            // equality. For example, "abc" and "abd" reach the comparison if "abc" passes the
            // rule, and then get the mismatch message.
            ValidationResult readNameResult = new PLGetCommunityNameValidationRule().Validate(ui_Read_CommunityName1.Password, null);
            if (!readNameResult.IsValid)
            {
                string content = readNameResult.ErrorContent as string;
                ui_Read_CommunityTooltip.Text = content;
                ui_Read_CommunityTooltipImg.Visibility = Visibility.Visible;
                return;
            }

            if (ui_Read_CommunityName1.Password == ui_Read_CommunityName2.Password )
            {
                // The combined ReadCommunityName is set only when the first entry passes the rule
                // and both entries match.
                vm.ReadCommunityName = ui_Read_CommunityName1.Password;                
                ui_Read_CommunityTooltipImg.Visibility = Visibility.Hidden;
            }
            else
            {
                ui_Read_CommunityTooltip.Text = "Password values do not match.";
                ui_Read_CommunityTooltipImg.Visibility = Visibility.Visible;
            }
        }

        void PasswordBox_ReadWrite_CommunityChanged(object sender, RoutedEventArgs e)
        {
            if (ui_SNMP1.SelectedValue != null && ui_SNMP1.SelectedItem.ToString() == "disable")
            {
                ui_ReadWrite_CommunityTooltipImg.Visibility = Visibility.Hidden;
                return;
            }
            SNMPv1v2ViewModel vm = this.DataContext as SNMPv1v2ViewModel;
            if (vm == null)
            {
                return;
            }
            if (sender == ui_ReadWrite_CommunityName1)
            {
                vm.ReadWrite_CommunityName1 = ui_ReadWrite_CommunityName1.Password;
            }
            else if (sender == ui_ReadWrite_CommunityName2)
            {
                vm.ReadWrite_CommunityName2 = ui_ReadWrite_CommunityName2.Password;
            }

            if (ui_EnableDefaultCredentialAccess.IsChecked == true 
                && string.IsNullOrEmpty(ui_ReadWrite_CommunityName1.Password) && string.IsNullOrEmpty(ui_ReadWrite_CommunityName2.Password))
            {
                ui_ReadWrite_CommunityTooltipImg.Visibility = Visibility.Hidden;
                return;
            }
            // Read/write names use their own rule, PLSetCommunityNameValidationRule, rather than
            // the read rule.
            ValidationResult readWriteNameResult = new PLSetCommunityNameValidationRule().Validate(ui_ReadWrite_CommunityName1.Password, null);
            if (!readWriteNameResult.IsValid)
            {
                string content = readWriteNameResult.ErrorContent as string;
                ui_ReadWrite_CommunityTooltip.Text = content;
                ui_ReadWrite_CommunityTooltipImg.Visibility = Visibility.Visible;
                return;
            }
            if (ui_ReadWrite_CommunityName1.Password == ui_ReadWrite_CommunityName2.Password)
            {
                // ReadWriteCommunityName changes only on a validated, matching pair. A mismatch
                // leaves the last good value in place.
                vm.ReadWriteCommunityName = ui_ReadWrite_CommunityName1.Password;
                ui_ReadWrite_CommunityTooltipImg.Visibility = Visibility.Hidden;
            }
            else
            {
                ui_ReadWrite_CommunityTooltip.Text = "Password values do not match.";
                ui_ReadWrite_CommunityTooltipImg.Visibility = Visibility.Visible;
            }
        }

        private void OnEnableDefaultCredentialAccess_Click(object sender, RoutedEventArgs e)
        {
        }
        
    }
}
