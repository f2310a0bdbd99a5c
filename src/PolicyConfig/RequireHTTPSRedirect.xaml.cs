using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Require HTTPS redirect settings for policy.
    /// </summary>
    public partial class RequireHTTPSRedirect : UserControl , IGoToNextPage 
    {

        /// <summary>
        ///  Constructor
        /// </summary>
        public RequireHTTPSRedirect()
        {
            // Loaded and Unloaded both fire each time the page is added to or removed from the
            // visual tree, so these handlers can run more than once during the wizard.
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(this.RequireHTTPSRedirect_Unloaded);
        }


        /// <summary>
        ///  Unloaded handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RequireHTTPSRedirect_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        ///  Set the content 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The description is assigned on every load rather than in the constructor, so it is
            // rewritten whenever the page is shown again.
            SetContent();
        }

        /// <summary>
        /// set content
        /// </summary>
        private void SetContent()
        {
            // This text is set in code and is not bound to the view model, so it is not localized
            // through the language converter.
            ui_Description.Text = "HTTPS (also called HTTP over Transport Layer Security (TLS), HTTP over SSL, and HTTP Secure) is a communications protocol for secure printer communication over a network which is widely used on the Internet. CA signed certificates should be installed before enabling this setting.  It is highly recommended that this setting is enabled.";
        }

        /// <summary>
        /// set next button event handler
        /// </summary>
        /// <param name="handler"></param>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }


    }
}
