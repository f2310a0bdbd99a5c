/*
 * Builds a modal dialog whose buttons and icon follow the dialog type given to the constructor.
 * The two button handlers clear the system-button flag and then set DialogResult, which closes the
 * modal window and becomes the ShowDialog result.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace IXVEVO.SCCM.Asset
{
    /// <summary>
    /// A modal message box. ShowDialog() gives true for the first (affirmative) button and false
    /// for the second one or for the window's close button; IsClosedbySystembutton tells the two
    /// false answers apart.
    /// </summary>
    public partial class CommonDialog : Window
    {
        /// <summary>
        /// Error takes the one-button layout of Ok, and WarningIcon the two-button layout of
        /// OkCancel; each also adds its own icon.
        /// </summary>
        public enum CommonDialogType
        {
            Ok,
            OkCancel,
            YesNo,
            YesNoCancel,
            WarningIcon,
            Error,
        }

        /// <summary>
        /// Starts true and only the button handlers clear it, so closing the window any other way
        /// leaves it true.
        /// </summary>
        private bool _IsClosedbySystembutton = true;

        public bool IsClosedbySystembutton
        {
            get { return _IsClosedbySystembutton; }
        }

        public CommonDialog(CommonDialogType type, string title, string message)
            : this(type, title, message, null, null)
        {
        }

        /// <summary>
        /// A null btn1 or btn2 takes the type's default caption; btn2 has no effect for Ok and
        /// Error, whose second button is collapsed.
        /// </summary>
        public CommonDialog(CommonDialogType type, string title, string message, string btn1, string btn2)
        {
            InitializeComponent();
            this.Title = title;
            this.ui_Message.Text = message;
            switch (type)
            {
                case CommonDialogType.Ok:
                case CommonDialogType.Error:
                    this.ui_Button1.Content = btn1 ?? "OK";
                    this.ui_Button2.Visibility = Visibility.Collapsed;
                    break;
                case CommonDialogType.OkCancel:
                case CommonDialogType.WarningIcon:
                    this.ui_Button1.Content = btn1 ?? "OK";
                    this.ui_Button2.Content = btn2 ?? "Cancel";
                    break;
                // YesNo and YesNoCancel both land here, so YesNoCancel gets the same two buttons,
                // Yes and No.
                default:
                    this.ui_Button1.Content = btn1 ?? "Yes";
                    this.ui_Button2.Content = btn2 ?? "No";
                    break;
            }
            if (type == CommonDialogType.Error)
            {
                this.ui_Icon.Text = "\u2716";
                this.ui_Icon.Foreground = Brushes.Red;
            }
            else if (type == CommonDialogType.WarningIcon)
            {
                this.ui_Icon.Text = "\u26A0";
                this.ui_Icon.Foreground = Brushes.DarkOrange;
            }
            else
            {
                this.ui_Icon.Visibility = Visibility.Collapsed;
            }
        }

        private void OnButton1Click(object sender, RoutedEventArgs e)
        {
            // Cleared before DialogResult is set, because setting DialogResult closes the dialog;
            // the flag is then already false while the window closes.
            _IsClosedbySystembutton = false;
            this.DialogResult = true;
        }

        private void OnButton2Click(object sender, RoutedEventArgs e)
        {
            _IsClosedbySystembutton = false;
            this.DialogResult = false;
        }
    }
}
