/*
 * A wizard page for web encryption settings that shows a fixed description when loaded and exposes
 * its Next button so a host can hook navigation to it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// WebEncryptionSettings.xaml 的交互逻辑
    /// </summary>
    public partial class WebEncryptionSettings : UserControl, IGoToNextPage
    {
        public WebEncryptionSettings()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnLoaded);
            // Loaded can fire again if the control reenters the visual tree, and the description
            // is then set once more.
            this.Unloaded += new RoutedEventHandler(WebEncryptionSettings_Unloaded);
        }

        void WebEncryptionSettings_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void OnLoaded(Object sender, RoutedEventArgs e)
        {
            this.SetContent();
        }

        private void SetContent()
        {
            this.ui_Description.Text = "Test - Web Encryption Settings Print Jobs Description will be update.";
        }

        private void OnNextButtonClick(Object sender, RoutedEventArgs e)
        {
        }

        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            // Each call subscribes another handler with += and none is removed, so two calls mean
            // two runs per click.
            ui_NextButton.Click += handler;
        }

        private void ThreeStateSlider_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
