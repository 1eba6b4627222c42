/*
 * Gives themes a Colors array pre-filled with a default color, plus eleven fixed-index accessors
 * into it that subclasses may back with their own array.
 */
using Android.Graphics;
using Calcium;

namespace Lanrabex.Browser.Theming
{
    public abstract class ColorThemeBase : IColorTheme
    {
        /// <summary>The colors in this theme.</summary>
        public string[] Colors { get; protected set; }

        /// <summary>
        /// The accessors index directly. At the default size of 10, reading Color10 throws
        /// IndexOutOfRangeException unless a subclass supplies a larger array.
        /// </summary>
        public string Color0 => Colors[0];
        public string Color1 => Colors[1];
        public string Color2 => Colors[2];
        public string Color3 => Colors[3];
        public string Color4 => Colors[4];
        public string Color5 => Colors[5];
        public string Color6 => Colors[6];
        public string Color7 => Colors[7];
        public string Color8 => Colors[8];
        public string Color9 => Colors[9];
        public string Color10 => Colors[10];

        protected ColorThemeBase(string defaultColor = "#56A0D3", int size = 10)
        {
            AssertArg.IsNotNull(defaultColor, nameof(defaultColor));

            // size sets the array length and every slot starts as defaultColor, so a size of 11
            // gives eleven copies.
            Colors = new string[size];
            for (int i = 0; i < size; i++)
            {
                Colors[i] = defaultColor;
            }
        }
    }
}
