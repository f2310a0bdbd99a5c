using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace IXVEVO.SCCM.PolicyManagement.Converter
{
    /// <summary>
    /// Picks a 16-pixel status icon for the policy state text "Valid", "Invalid" or "New".
    /// </summary>
    public class PolicyState2ImageIconConverter : IValueConverter
    {
        private static readonly Uri ValidIcon = new Uri("pack://application:,,,/IXVEVO.SCCM.Asset;component/Images/status-passed.png", UriKind.Absolute);
        private static readonly Uri NewIcon = new Uri("pack://application:,,,/IXVEVO.SCCM.Asset;component/Images/status-new-tt.png", UriKind.Absolute);
        private static readonly Uri InvalidIcon = new Uri("pack://application:,,,/IXVEVO.SCCM.Asset;component/Images/failure-high-risk.png", UriKind.Absolute);
        /// <summary>
        /// A null Uri marks states that have no icon.
        /// </summary>
        private static readonly Uri NoImgIcon = null;

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is string))
            {
                return null;
            }
            string str = value as string;
            BitmapImage imgThumbBmp = new BitmapImage();
            Uri Source = null;
            // The match is exact and case-sensitive; "valid" or "NEW" get no icon.
            if (str == "Valid")
                Source = ValidIcon;
            else if (str == "Invalid")
                Source = InvalidIcon;
            else if (str == "New")
                Source = NewIcon;
            else
                Source = NoImgIcon;
            // With no source, the BitmapImage is returned without initialisation, which leaves the
            // cell blank.
            if (Source != null)
            {
                imgThumbBmp.BeginInit();
                // Decoding at 16 pixels wide keeps memory small while keeping the image's aspect
                // ratio.
                imgThumbBmp.DecodePixelWidth = 16;
                imgThumbBmp.CreateOptions = BitmapCreateOptions.DelayCreation;
                // OnLoad reads the whole image at load time, so the resource is not held open
                // afterwards.
                imgThumbBmp.CacheOption = BitmapCacheOption.OnLoad;
                imgThumbBmp.UriSource = Source;
                imgThumbBmp.EndInit();
            }

            return imgThumbBmp;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
