/*
 * Keeps the ISBN format chosen for a Bookland EAN decoder in memento slot Int01, cast to and from
 * BooklandIsbnFormat, and maps each IBarcodeDecoder member onto the inherited one.
 */
using Calcium;
using Lanrabex.DeviceSupport.BarcodeModel;
using System.Reflection;
using UserOptionsModel = Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class BooklandEanDecoder : BluebirdDecoderBase, IBooklandEanDecoder
    {
        private const BooklandIsbnFormat formatDefaultValue = BooklandIsbnFormat.BooklandIsbn10;

        public BooklandEanDecoder() : this(null)
        {
        }

        /// <summary>
        /// The base receives 30 and a name string; every decoder class in this folder passes its
        /// own distinct number (10, 20, 30, 35, 40, 50, 60, 65, 67).
        /// </summary>
        public BooklandEanDecoder(BarcodeDecoderMemento momento) : base(momento, 30, "Bookland EAN")
        {
        }

        [UserOptionsModel.Option(Title = "Format", DefaultValue = BooklandIsbnFormat.BooklandIsbn10)]
        public BooklandIsbnFormat Format
        {
            // An empty slot returns default(BooklandIsbnFormat), the zero member, and the (int)
            // cast in the setter stores the enum's underlying number.
            get { return (BooklandIsbnFormat?)Memento.Int01 ?? default(BooklandIsbnFormat); }
            set
            {
                Set(Memento.Int01, (int)value, newValue => Memento.Int01 = newValue);
            }
        }

        bool IBarcodeDecoder.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        int IBarcodeDecoder.DeviceSdkId
        {
            get { return DeviceSdkId; }
            set { DeviceSdkId = value; }
        }

        int IBarcodeDecoder.DecoderId
        {
            get { return DecoderId; }
        }

        string IBarcodeDecoder.Name
        {
            get { return Name; }
        }

        BarcodeDecoderMemento IBarcodeDecoder.Memento
        {
            get { return Memento; }
            set { Memento = value; }
        }
    }
}
