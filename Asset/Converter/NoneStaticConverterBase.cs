using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace IXVEVO.SCCM.Asset.Converter
{
    /// <summary>
    /// Base of converters that XAML names as markup extensions, e.g. Converter={conv:LabelValue2bool}.
    /// Each use gets an instance of its own, since a converter may keep state between Convert and
    /// ConvertBack.
    /// </summary>
    public abstract class NoneStaticConverterBase<T> : MarkupExtension, IValueConverter where T : class, new()
    {
        protected NoneStaticConverterBase()
        {
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new T();
        }

        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public abstract object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}
