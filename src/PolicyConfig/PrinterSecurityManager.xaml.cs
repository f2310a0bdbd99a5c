using System.Windows;
using System.Windows.Controls;
using IXVEVO.SCCM.Asset;
using System.Windows.Threading;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// PrinterSecurityManager.xaml 
    /// </summary>
    public partial class PrinterSecurityManager : UserControl, IGoToNextPage
    {

        /// <summary>
        ///  Constructor
        /// </summary>
        public PrinterSecurityManager()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnLoaded);
            // Unloaded re-applies the same fixed text, so leaving and returning to the page always
            // shows the default content.
            this.Unloaded += new RoutedEventHandler(this.PrinterSecurityManager_Unloaded);
        }

        /// <summary>
        ///  Reset the content
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrinterSecurityManager_Unloaded(object sender, RoutedEventArgs e)
        {
            SetContent();
        }

        /// <summary>
        ///  Set the content 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();
        }

        /// <summary>
        /// set content
        /// </summary>
        private void SetContent()
        {
            // The text is assigned on every load and unload, which overwrites any text set in
            // XAML.
            ui_TextContent.Text = "The IXVEVO Print Manageability Kit allows deployment of security settings to printers across the network.\n\nCreate or modify a policy to apply security features to all printers in the fleet.";
        }

        /// <summary>
        /// set next button click event handler
        /// </summary>
        /// <param name="handler"></param>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            // Each call adds another subscriber. Calling it twice with the same handler makes that
            // handler run twice per click.
            ui_NextButton.Click += handler;
        }
    }
}
