/*
 * Code-behind for the IPX/SPX policy page. When the control loads, it writes a fixed description
 * into ui_Description. SetNextButtonEvent lets the hosting wizard attach its navigation handler to
 * the Next button. The unloaded handler has an empty body.
 */
using IXVEVO.SCCM.Asset.Converter;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Serialization;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Interaction logic for Novell.xaml
    /// </summary>
    public partial class Novell : UserControl, IGoToNextPage
    {
        public Novell()
        {
            InitializeComponent();
            // The text is set in the Loaded handler, so it is applied after InitializeComponent
            // has created ui_Description.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(Novell_Unloaded);
        }

        void Novell_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();
        }

        private void SetContent()
        {
            this.ui_Description.Text = @"Internetwork packet exchange (IPX) and sequenced packet exchange (SPX) are protocols primarily used on networks that run the Novell NetWare operating system. These protocols are obsolete and are disabled by default. It is recommended to keep the default settings for better security.";
        }

        /// <summary>
        /// Because += is used, each call adds another subscription to the Next button's Click
        /// event.
        /// </summary>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }

    }
}
