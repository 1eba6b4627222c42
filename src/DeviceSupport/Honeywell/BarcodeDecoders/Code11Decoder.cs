/*
 * Exposes the Code-11 decoder's settings as nullable properties stored in the base class's
 * memento. The Code11CheckDigitMode is stored in Int01, and the length limits in MinimumLength and
 * MaximumLength. Each setter passes four things to the base Set: the current value, the new value,
 * a delegate that writes the field, and the property name. The constructors give the base the
 * Code11 id and the name "Code-11".
 */
#region Using directives
#region
using System.Reflection;

using Lanrabex.DeviceSupport.BarcodeModel;
using Calcium.UserOptionsModel;
#endregion
#endregion

namespace Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders
{
    /// <summary>
    /// Summary description for Code11Decoder.
    /// </summary>
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Code11Decoder : HoneywellDecoderWithLengthBase, ICode11Decoder
    {
        /// <summary>
        /// The Check Digit Mode Option attribute repeats this default as a literal rather than
        /// using the constant, so the two are not linked.
        /// </summary>
        internal const Code11CheckDigitMode code11CheckDigitModeDefaultValue = Code11CheckDigitMode.DoubleCheckAndStripDigits;

        /// <summary>
        /// These constants feed the Option attributes as the advertised defaults: 1 to 80.
        /// </summary>
        internal const int minimumLengthDefaultValue = 1;
        internal const int maximumLengthDefaultValue = 80;

        #region
        /// <param name="memento">The memento containing all settings (if no settings provide null).</param>
        public Code11Decoder(BarcodeDecoderMemento memento)
            : base(memento, (int)BarcodeDecoderId.Code11, "Code-11")
        {
        }

        /// <summary>
        /// Chains to the memento constructor with null, the documented no-settings case.
        /// </summary>
        public Code11Decoder()
            : this(null)
        {
        }
        #endregion
      

        #region
        [Option(Title = "Check Digit Mode", DefaultValue=Code11CheckDigitMode.DoubleCheckAndStripDigits)]
        public Code11CheckDigitMode? CheckDigitMode
        {
            get
            {
                // A null Int01 means no mode is stored. The cast does not validate, so any stored
                // int comes back as a Code11CheckDigitMode value, even one with no named member.
                var intValue = this.Memento.Int01;

                return (intValue == null) ? null : (Code11CheckDigitMode?)intValue;
            }
            set
            {
                // The old value is cast to the enum so that Set receives both values as
                // Code11CheckDigitMode?. The write goes through StoreCheckDigitMode because Int01
                // is an int field.
                var oldValue = this.Memento.Int01;

                this.Set(
                    oldValue == null ? null : (Code11CheckDigitMode?)oldValue,
                    value,
                    this.StoreCheckDigitMode,
                    "CheckDigitMode");
            }
        }
        #endregion
        #region
        [Option(Title = "Minimum Length", DefaultValue=minimumLengthDefaultValue)]
        public override int? MinimumLength
        {
            get { return this.Memento.MinimumLength; }
            set { this.Set(this.Memento.MinimumLength, value, newValue => this.Memento.MinimumLength = newValue, "MinimumLength"); }
        }
        #endregion
        #region
        [Option(Title = "Maximum Length", DefaultValue=maximumLengthDefaultValue)]
        public override int? MaximumLength
        {
            get { return this.Memento.MaximumLength; }
            set { this.Set(this.Memento.MaximumLength, value, newValue => this.Memento.MaximumLength = newValue, "MaximumLength"); }
        }
        #endregion

        #region
        /// <summary>
        /// Forwards to the base, so IBarcodeDecoder callers see the same state. DecoderId and Name
        /// are get-only.
        /// </summary>
        bool IBarcodeDecoder.Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        #endregion
        #region
        int IBarcodeDecoder.DeviceSdkId
        {
            get { return base.DeviceSdkId; }
            set { base.DeviceSdkId = value; }
        }
        #endregion
        #region
        int IBarcodeDecoder.DecoderId
        {
            get { return base.DecoderId; }
        }
        #endregion
        #region
        string IBarcodeDecoder.Name
        {
            get { return base.Name; }
        }
        #endregion
        #region
        BarcodeDecoderMemento IBarcodeDecoder.Memento
        {
            get { return base.Memento; }
            set { base.Memento = value; }
        }
        #endregion

        /// <summary>
        /// Converts the enum back to int? for Int01 and keeps null as null, so clearing the
        /// property clears the field.
        /// </summary>
        private void StoreCheckDigitMode(Code11CheckDigitMode? newValue)
        {
             this.Memento.Int01 = newValue == null? null : (int?)newValue;
        }
    }
}
