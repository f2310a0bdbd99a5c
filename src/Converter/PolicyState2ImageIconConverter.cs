/*
 * Maps a policy state string to a 16-pixel-wide status icon for binding. A value that is not a
 * string gives null. The exact, case-sensitive states Valid, Invalid and New each pick a packed
 * image URI. Any other string yields a BitmapImage that is never initialised.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace IXVEVO.SCCM.PolicyManagement.Converter
{
    public class PolicyState2ImageIconConverter : IValueConverter
    {
        private static readonly Uri ValidIcon = new Uri("pack://application:,,,/IXVEVO.SCCM.Asset;component/Images/status-passed.png", UriKind.Absolute);
        private static readonly Uri NewIcon = new Uri("pack://application:,,,/IXVEVO.SCCM.Asset;component/Images/status-new-tt.png", UriKind.Absolute);
        private static readonly Uri InvalidIcon = new Uri("pack://application:,,,/IXVEVO.SCCM.Asset;component/Images/failure-high-risk.png", UriKind.Absolute);
        /// <summary>
        /// A null URI marks states that get no picture.
        /// </summary>
        private static readonly Uri NoImgIcon = null;

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is string))
            {
                return null;
            }
            string state = value as string;
            BitmapImage image = new BitmapImage();
            Uri uri = null;
            if (state == "Valid")
                uri = ValidIcon;
            else if (state == "Invalid")
                uri = InvalidIcon;
            else if (state == "New")
                uri = NewIcon;
            else
                uri = NoImgIcon;
            if (uri != null)
            {
                // BeginInit and EndInit bracket the property setup, and the image is set up only
                // after EndInit.
                image.BeginInit();
                // Decodes at 16 pixels wide, with height scaled to keep the aspect ratio, which
                // saves memory.
                image.DecodePixelWidth = 16;
                image.CreateOptions = BitmapCreateOptions.DelayCreation;
                // OnLoad reads the whole image at load time and caches it.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = uri;
                image.EndInit();
            }

            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
