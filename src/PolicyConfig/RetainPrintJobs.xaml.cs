/*
 * A wizard page for the Retain Print Jobs item that sets its description on load and lets a host
 * attach a handler to its Next button.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// RetainPrintJobs.xaml 的交互逻辑
    /// </summary>
    public partial class RetainPrintJobs : UserControl, IGoToNextPage
    {
        public RetainPrintJobs()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnLoaded);
            // Loaded may run more than once over the control's life; setting the text again is
            // harmless.
            this.Unloaded += new RoutedEventHandler(RetainPrintJobs_Unloaded);
        }

        void RetainPrintJobs_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void OnLoaded(Object sender, RoutedEventArgs e)
        {
            this.SetContent();
        }

        private void SetContent()
        {
            this.ui_Description.Text = "Test -Retain Print Jobs Description will be update.";
        }

        private void OnNextButtonClick(Object sender, RoutedEventArgs e)
        {
        }

        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            // Uses +=, so every call adds one more handler and none is removed.
            ui_NextButton.Click += handler;
        }

        private void ThreeStateSlider_Loaded(object sender, RoutedEventArgs e)
        {
        }

    }
}
