/*
 * Observable description of a tab icon: a glyph string plus its font, which defaults to the
 * Material Icons font name.
 */
using Calcium.ComponentModel;

namespace Lanrabex.Browser.Views
{
    public class IconProvider : ObservableBase
    {
        public IconProvider() : base(true)
        {
        }

        public string IconSymbol
        {
            get => iconSymbol;
            set => Set(ref iconSymbol, value);
        }

        public string IconFont
        {
            get => iconFont; set => Set(ref iconFont, value);
        }

        private string iconSymbol;
        private string iconFont = GlobalResources.FontsInternal.MaterialIconsName;
    }
}
