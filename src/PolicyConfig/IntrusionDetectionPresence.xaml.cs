/*
 * A wizard page that shows a fixed description once it is loaded and exposes its Next button so a
 * host can attach its own navigation handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// IntrusionDetectionPresence.xaml 的交互逻辑
    /// </summary>
    public partial class IntrusionDetectionPresence : UserControl, IGoToNextPage
    {
        public IntrusionDetectionPresence()
        {
            InitializeComponent();
            // Loaded can fire again if the control is put back into the visual tree; each time the
            // description is simply overwritten.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(IntrusionDetectionPresence_Unloaded);
        }

        void IntrusionDetectionPresence_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void OnLoaded(Object sender, RoutedEventArgs e)
        {
            this.SetContent();
        }

        private void SetContent()
        {
            this.ui_Description.Text = "Test - Intrusion Detection Presence Description will be update.";
        }

        private void OnNextButtonClick(Object sender, RoutedEventArgs e)
        {
        }

        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            // Each call adds another subscriber with +=, and nothing removes it, so calling this
            // twice runs the handler twice per click.
            ui_NextButton.Click += handler;
        }

        private void ThreeStateSlider_Loaded(object sender, RoutedEventArgs e)
        {
        }

   
    }
}
