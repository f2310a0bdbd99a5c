/*
 * A wizard page for the PJL Access Commands item that shows its help text once loaded and lets a
 * host hook navigation onto its Next button.
 */
using IXVEVO.SCCM.PolicyManagement.Model;
using IXVEVO.SCCM.PolicyManagement.PolicyConfig;
using System;
using System.Windows;
using System.Windows.Controls;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// PJLAccessCommands.xaml 的交互逻辑
    /// </summary>
    public partial class PJLAccessCommands : UserControl, IGoToNextPage
    {
        public PJLAccessCommands()
        {
            InitializeComponent();
            // Loaded may fire again when the control reenters the visual tree; the text is then
            // just assigned again.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(PJLAccessCommands_Unloaded);
        }

        void PJLAccessCommands_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        void OnLoaded(Object sender, RoutedEventArgs e)
        {
            this.SetContent();
        }

        private void SetContent()
        {
            // The text tells the user that this item must be enabled for the PJL password item to
            // be assessed, otherwise that password is always remediated.
            this.ui_Description.Text = "Select the check box to assess whether access to PJL commands is restricted. If set to \"Disable\", the IXVEVO Embedded Web Server(EWS) restricts access to PJL commands. Note:In order for IXVEVO Security Manager to assess the PJL Password item, the PJL Access Commands item must be set to \"Enable\".Otherwise, assessment of the PJL password cannot occur and the password will always be remediated, even if it matches. ";
        }

        public void SetNextButtonEvent(RoutedEventHandler handler)
        {
            // Handlers are only added and never removed, so repeated calls stack up and each runs
            // on every click.
            ui_NextButton.Click += handler;
        }
    }
}
