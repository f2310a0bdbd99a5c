/*
 * Adds ImageSource and Text dependency properties to a Button so that a style keyed to this type
 * can bind them. The static constructor points the default style key at ImageTextButton, so that
 * style is looked up instead of Button's.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IXVEVO.SCCM.Asset.Control
{
    /// <summary>
    /// A button that shows an image beside its text.
    /// </summary>
    public class ImageTextButton : Button
    {
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register(
            "ImageSource", typeof(ImageSource), typeof(ImageTextButton));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(ImageTextButton));

        public ImageSource ImageSource
        {
            get { return (ImageSource)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        static ImageTextButton()
        {
            // Without this override the control would take Button's default style, which shows
            // neither property.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageTextButton), new FrameworkPropertyMetadata(typeof(ImageTextButton)));
        }
    }
}
