/*
 * Represents a theme color with an optional Id and name that round-trips through XML and compares
 * by Id when it has one. FromXElement reads the same element names that ToXElement writes. The
 * color is stored as a "#RRGGBB" string, so saving and reading back loses alpha. The ColorDrawable
 * is created lazily from Color and then cached.
 */
using System;
using System.Reflection;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Calcium;
using Calcium.IO;
using Calcium.Services;

namespace Lanrabex.Browser.Theming
{
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    [System.Diagnostics.DebuggerDisplay("Id: {" + nameof(Id) + "}" + ", Name: {" + nameof(Name) + "}" + ", HexString: {" + nameof(HexString) + "}")]
    public class ThemeColor : IXmlConvertible, IEquatable<ThemeColor>
    {
        /// <summary>
        /// Written as ClassVersion in each serialised element.
        /// </summary>
        const int classVersion = 1;

        string name;

        IStringParserService stringParserService;
        ColorDrawable drawable;

        #region Constructors

        public ThemeColor()
        {

        }

        public ThemeColor(System.Xml.Linq.XElement element)
        {
            this.FromXElement(element);
        }

        public ThemeColor(string id, Android.Graphics.Color color, string name = null, ColorSource colorSource = ColorSource.SpecifiedColor)
        {
            this.Id = id;
            this.Color = color;
            this.name = name;
            this.ColorSource = colorSource;
        }

        #endregion

        #region Colors

        public string Id { get; private set; }

        public Android.Graphics.Color Color { get; private set; }

        public ColorDrawable Drawable
        {
            get
            {
                // Created on first access from the current Color and reused after that.
                return drawable ?? (drawable = new ColorDrawable(this.Color));
            }

            private set => drawable = value;
        }

        public string Name
        {
            get => name;
            set => name = value;
        }

        public ColorSource ColorSource { get; private set; }

        #endregion

        #region IXmlConvertible

        public void FromXElement(XElement element)
        {
            AssertArg.IsNotNull(element, nameof(element));

            // Accepts either a wrapper element whose child is ThemeColor or the ThemeColor element
            // itself.
            var dataElement = element.Element("ThemeColor") ?? element;

            // The explicit int conversion throws when ClassVersion is absent, so such elements are
            // rejected.
            var version = (int)dataElement.Element("ClassVersion");
            Id = (string)dataElement.Element("Id");

            var colorString = (string)dataElement.Element("HexValue");

            // HexValue is required. Id and Name may be absent, in which case they become null.
            if (string.IsNullOrWhiteSpace(colorString))
            {
                throw new ArgumentException("Unable to convert color value. Value is null or whitespace.");
            }

            this.Color = ColorUtility.ToColor(colorString);

            this.Name = (string) dataElement.Element("Name");

            this.ColorSource = Theme.ConvertToColorSource(dataElement, "ColorSource");
        }

        public System.Xml.Linq.XElement ToXElement()
        {
            // Element names match those read by FromXElement, so the output can be fed straight
            // back.
            return new XElement("ThemeColor",
                new XElement("ClassVersion", classVersion),
                new XElement("Id", Id),
                new XElement("HexValue", ColorUtility.ToColorHexString(Color)),
                new XElement("Name", name),
                new XElement("ColorSource", this.ColorSource));
        }

        #endregion

        #region IEquatable<ThemeColor>

        public bool Equals(ThemeColor other)
        {
            if (other == null)
            {
                return false;
            }

            // Without an Id, equality falls back to comparing name, color and source, so two
            // unnamed colors with equal Color and source are equal.
            if (string.IsNullOrEmpty(this.Id))
            {
                var equal = this.name == other.name &&
                            this.Color.Equals(other.Color) &&
                            this.ColorSource == other.ColorSource;

                return equal;
            }

            var otherId = other.Id;

            // With an Id, only Ids are compared. Two colors sharing an Id are equal even if their
            // hex values differ.
            if (this.Id != null && this.Id.Equals(otherId))
            {
                return true;
            }

            return false;
        }

        #endregion

        public string ToHexString()
        {
            return ColorUtility.ToColorHexString(this.Color);
        }

        /// <summary>
        /// Returns the same value as ToHexString, exposed as a property so DebuggerDisplay can show
        /// it.
        /// </summary>
        public string HexString
        {
            get
            {
                return ColorUtility.ToColorHexString(this.Color);
            }
        }
    }
}
