/*
 * Adds a Redundancy setting to the Trioptic 39 decoder built on the EMDK decoder base, storing it
 * in the memento's Bool01 slot. The explicit IBarcodeDecoder members forward to the inherited
 * members, so both routes see one memento.
 */
using System.Reflection;
using System.Xml.Schema;

using Lanrabex.DeviceSupport.Sdks.Zebra.Emdk;
using Symbol.XamarinEMDK;
using Calcium;
using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.BarcodeDecoders
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, Feature = "renaming")]
    public class Trioptic39Decoder : EmdkDecoderBase, ITrioptic39Decoder
    {
        #region Constructor

        /// <summary>
        /// Passes EmdkDecoderEnum.Trioptic39 as an int and "Trioptic39" as the name.
        /// </summary>
        public Trioptic39Decoder(BarcodeDecoderMemento memento)
            : base(memento, (int)EmdkDecoderEnum.Trioptic39, "Trioptic39") { }

        public Trioptic39Decoder() : this(null) { }

        #endregion

        /// <summary>
        /// Const, so it can serve as the Option attribute's DefaultValue.
        /// </summary>
        internal const bool redundencyDefaultValue = true;

        [Option(Title = "Redundancy", DefaultValue = redundencyDefaultValue)]
        public bool? Redundancy
        {
            // Kept in the generic Bool01 slot, not the memento's Redundancy field that the Msi
            // decoder overrides into, and this property overrides nothing.
            get { return Memento.Bool01; }
            set { Set(Memento.Bool01, value, newValue => Memento.Bool01 = newValue, "Redundancy"); }
        }

        #region IBarcodeDecoder Members

        bool IBarcodeDecoder.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        int IBarcodeDecoder.DeviceSdkId
        {
            get { return base.DeviceSdkId; }
            set { base.DeviceSdkId = value; }
        }

        int IBarcodeDecoder.DecoderId
        {
            get { return base.DecoderId; }
        }

        string IBarcodeDecoder.Name
        {
            get { return base.Name; }
        }

        BarcodeDecoderMemento IBarcodeDecoder.Memento
        {
            get { return base.Memento; }
            // After this, Redundancy reads the new memento's Bool01.
            set { base.Memento = value; }
        }

        #endregion
    }
}
