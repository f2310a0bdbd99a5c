/*
 * Maps a LockType value to a small bitmap for one-way WPF bindings, choosing one of four pack URIs
 * in the referenced asset assembly. Input that is not a LockType gives null. An enum value outside
 * the four handled cases gives a BitmapImage on which BeginInit/EndInit was never called.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows;

namespace IXVEVO.SCCM.PolicyManagement.Converter
{
    /// <summary>
    /// Convert the lockType enum to base image
    /// </summary>
    public class LockType2ImageSource : IValueConverter
    {
        /// <summary>
        /// The four URIs are built once per type and shared by every conversion, so each call only
        /// allocates the BitmapImage.
        /// </summary>
        private static readonly Uri GreenIcon = new System.Uri(@"pack://application:,,,/IXVEVO.SCCM.Asset;component/Images/lock-double-locked.png");
        private static readonly Uri YellowIcon = new System.Uri(@"pack://application:,,,/IXVEVO.SCCM.Asset;component/Images/lock-locked-yellow.png");
        private static readonly Uri RedIcon = new System.Uri(@"pack://application:,,,/IXVEVO.SCCM.Asset;component/Images/lock-unlocked-red.png");
        private static readonly Uri WarningIcon = new System.Uri(@"pack://application:,,,/IXVEVO.SCCM.Asset;component/Images/status-error.png");


        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The type test is also false for null, so an unset binding source shows no image.
            if (!(value is LockType))
            {
                return null;
            }

            LockType lockType = (LockType)value;
            // Created before the switch, so an unmatched case still returns this empty image
            // rather than null.
            BitmapImage image = new BitmapImage();
            Uri uri = null;
            switch (lockType)
            {
                case LockType.Green:
                    uri = LockType2ImageSource.GreenIcon;
                    break;
                case LockType.Orange:
                    uri = LockType2ImageSource.YellowIcon;
                    break;
                case LockType.Red:
                    uri = LockType2ImageSource.RedIcon;
                    break;
                case LockType.Warning:
                    uri = LockType2ImageSource.WarningIcon;
                    break;
                default:
                    break;
            }

            if (uri != null)
            {
                image.BeginInit();
                // Decodes at 16 pixels wide and scales the height to keep the aspect ratio, so a
                // large source file does not cost full-size memory.
                image.DecodePixelWidth = 16;
                image.CreateOptions = BitmapCreateOptions.DelayCreation;
                // OnLoad reads the whole image into memory when it is created, so the resource
                // stream is not held open afterwards.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = uri;
                image.EndInit();
            }
            return image;
        }
        #endregion

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throwing here means a binding using this converter can only run from source to
            // target.
            throw new NotSupportedException();
        }
    }
}
