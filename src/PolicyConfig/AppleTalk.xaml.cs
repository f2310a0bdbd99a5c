/*
 * Code-behind for the AppleTalk policy page. When the control loads, it fills the description text
 * block. A host hooks its own navigation onto the Next button through SetNextButtonEvent. The
 * unloaded, next-click and slider-loaded handlers have empty bodies.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using IXVEVO.SCCM.Asset.Converter;
using IXVEVO.SCCM.HPSMInterface.ENUM;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Interaction logic for AppleTalk.xaml
    /// </summary>
    public partial class AppleTalk : UserControl, IGoToNextPage
    {

        public AppleTalk()
        {
            InitializeComponent();
            // Loaded can fire again when the control re-enters the visual tree, and SetContent
            // only overwrites the same text each time.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(AppleTalk_Unloaded);
        }

        /// <summary>
        /// Unloaded handler
        /// </summary>
        void AppleTalk_Unloaded(object sender, RoutedEventArgs e)
        {
        }


        void OnLoaded(object sender, RoutedEventArgs e)
        {
            SetContent();
        }

        private void SetContent()
        {
            this.ui_Description.Text = @"AppleTalk is an obsolete protocol used by the original Apple networking. Apple no longer supports AppleTalk and is disabled by default.";
        }

        private void OnNextButtonClick(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Each call adds another Click subscription, so registering one handler twice makes it run
        /// twice per click.
        /// </summary>
        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            ui_NextButton.Click += handler;
        }
        private void ThreeStateSlider_Loaded(object sender, RoutedEventArgs e)
        {

        }

    }
}
