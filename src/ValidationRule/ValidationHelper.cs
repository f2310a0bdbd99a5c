namespace IXVEVO.SCCM.PolicyManagement.ValidationRule
{
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Class ValidationHelper.
    /// </summary>
    public class ValidationHelper
    {
        /// <summary>
        /// Handles the <see cref="E:PreviewTextInput" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        private void OnNumericTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!IsNumericString(e.Text))
            {
                // Marking the event handled drops the typed text before it reaches the box.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Called when [numeric text box pasting].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DataObjectPastingEventArgs"/> instance containing the event data.</param>
        private void OnNumericTextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // Paste is allowed only for string data that passes IsNumericString. Any other data
            // format is cancelled.
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                if (!IsNumericString((string)e.DataObject.GetData(typeof(string))))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                e.CancelCommand();
            }
        }

        /// <summary>
        /// Determines whether [is numeric string] [the specified text].
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns><c>true</c> if [is numeric string] [the specified text]; otherwise, <c>false</c>.</returns>
        public static bool IsNumericString(string text)
        {
            // The pattern allows digits, '.' and '-' in any order, so "1-.2" passes. An empty
            // string also passes.
            Regex regex = new Regex("[^0-9.-]+");
            return !regex.IsMatch(text);
        }
    }
}
