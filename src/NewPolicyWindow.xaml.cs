/*
 * Shows a dialog that asks for a new policy name. When the window loads, the name box's WPF
 * validation errors are sent to the view model, and the handler is removed again on unload. The
 * Save button is enabled only while no errors are pending and the box is not empty. Save and
 * Cancel set DialogResult and close. SetPolicyName and GetPolicyName let the caller pass in the
 * existing names and read back the entered name.
 */
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using IXVEVO.SCCM.PolicyManagement.ValidationRule;

namespace IXVEVO.SCCM.PolicyManagement
{
    /// <summary>
    /// NewPolicyWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class NewPolicyWindow : Window
    {
        public NewPolicyWindow()
        {
            InitializeComponent();
            this.Loaded += NewPolicyWindow_Loaded;
            this.Unloaded += NewPolicyWindow_Unloaded;
        }

        void NewPolicyWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            // If DataContext is not a NewPolicyWindowViewModel, nothing is removed, matching the
            // load handler, which registers nothing in that case.
            NewPolicyWindowViewModel viewModel = this.DataContext as NewPolicyWindowViewModel;
            if (viewModel == null)
            {
                return;
            }
            //バリデーション
            Validation.RemoveErrorHandler(this.ui_PolicyName, viewModel.OnValidationError);
        }

        void NewPolicyWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model is read from DataContext when the window loads, not in the
            // constructor.
            NewPolicyWindowViewModel viewModel = this.DataContext as NewPolicyWindowViewModel;
            if (null == viewModel)
            {
                return;
            }
            //バリデーション
            Validation.AddErrorHandler(this.ui_PolicyName, viewModel.OnValidationError);
        }

        //Saveボタン　クリックハンドラ
        void OnSaveButtonClicked(object sender, RoutedEventArgs e)
        {
            //Window　の戻り値を設定
            this.DialogResult = true;
            this.Close();
        }

        //Cencelボタン　クリックハンドラ
        void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            //Window　の戻り値を設定
            this.DialogResult = false;
            this.Close();
        }

        public void SetPolicyName(IEnumerable<string>policyNames)
        {
            // The names are stored in a static property of the rule type, so every use of
            // NewPolicyNameValidationRule shares the latest list.
            NewPolicyNameValidationRule.PolicyNameList = policyNames;
        }

        public string GetPolicyName()
        {
            // The text box is read directly, not the view model's PolicyName.
            return this.ui_PolicyName.Text;
        }

        private void ui_PolicyName_KeyUp(object sender, KeyEventArgs e)
        {
            NewPolicyWindowViewModel viewModel = this.DataContext as NewPolicyWindowViewModel;
            if (null == viewModel)
            {
                return;
            }

            // This is recalculated on each key release in the name box. For example, one pending
            // error or an empty box leaves Save disabled.
            this.ui_SaveButton.IsEnabled = (viewModel.ValidationErrors.Count == 0 && this.ui_PolicyName.Text.Length > 0);
        }
    }
}
