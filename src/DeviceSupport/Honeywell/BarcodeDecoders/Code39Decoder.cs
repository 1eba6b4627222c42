/*
 * Exposes the Code-39 decoder's settings as nullable properties stored in fields of the base
 * class's memento. Base 32 is stored in Bool01, full ASCII in Bool02, start/stop transmit in
 * Bool03, check digit mode in Int01, and the length limits in MinimumLength and MaximumLength.
 * Each setter passes four things to the base Set: the current value, the new value, a delegate
 * that writes the field, and the property name. The check digit mode converts between the enum and
 * the int field in both directions. The constructors give the base the Code39 id and the name
 * "Code-39".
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
    /// Summary description for Code39Decoder.
    /// </summary>
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Code39Decoder : HoneywellDecoderWithLengthBase, ICode39Decoder
    {
        /// <summary>
        /// The Option attributes repeat the Base 32, check digit, full ASCII and start/stop
        /// defaults as literals rather than using these constants, so the attribute defaults do not
        /// follow edits to them.
        /// </summary>
        internal const bool base32EnabledDefaultValue = false;
        internal const CheckDigitMode checkDigitModeDefaultValue = Lanrabex.DeviceSupport.Honeywell.CheckDigitMode.NoCheck;
        internal const bool fullAsciiDefaultValue = false;
        internal const bool startStopTransmitDefaultValue = false;

        /// <summary>
        /// These constants feed the Option attributes as the advertised defaults: 0 to 48.
        /// </summary>
        internal const int minimumLengthDefaultValue = 0;
        internal const int maximumLengthDefaultValue = 48;

        #region
        /// <param name="memento">The memento containing all settings (if no settings provide null).</param>
        public Code39Decoder(BarcodeDecoderMemento memento)
            : base(memento, (int)BarcodeDecoderId.Code39, "Code-39")
        {
        }

        /// <summary>
        /// Chains to the memento constructor with null, the documented no-settings case.
        /// </summary>
        public Code39Decoder()
            : this(null)
        {
        }
        #endregion
      

        #region
        [Option(Title = "Base 32", DefaultValue=false)]
        public bool? Base32Enabled
        {
            // Each boolean setting has its own field (Bool01, Bool02, Bool03), so a new setting
            // must use a free field.
            get { return this.Memento.Bool01; }
            set { this.Set(this.Memento.Bool01, value, newValue => this.Memento.Bool01 = newValue, "Base32Enabled"); }
        }
        #endregion
        #region
        [Option(Title = "Check Digit Mode", DefaultValue=Lanrabex.DeviceSupport.Honeywell.CheckDigitMode.NoCheck)]
        public CheckDigitMode? CheckDigitMode
        {
            get
            {
                // A null Int01 means no mode is stored. The cast does not validate, so a stored 99
                // comes back as a CheckDigitMode value that matches no named member.
                var intValue = this.Memento.Int01;

                return (intValue == null) ? null : (CheckDigitMode?)intValue;
            }
            set
            {
                // The old value is cast to the enum so that Set receives both values as
                // CheckDigitMode?. The write goes through StoreCheckDigitMode because Int01 is an
                // int field.
                var oldValue = this.Memento.Int01;

                this.Set(
                    oldValue == null ? null : (CheckDigitMode?)oldValue,
                    value,
                    this.StoreCheckDigitMode,
                    "CheckDigitMode");
            }
        }
        #endregion
        #region
        [Option(Title = "Full ASCII", DefaultValue=false)]
        public bool? FullAsciiEnabled
        {
            get { return this.Memento.Bool02; }
            set { this.Set(this.Memento.Bool02, value, newValue => this.Memento.Bool02 = newValue, "FullAsciiEnabled"); }
        }
        #endregion
        #region
        [Option(Title = "Start Stop Transmit", DefaultValue=false)]
        public bool? StartStopTransmitEnabled
        {
            get { return this.Memento.Bool03; }
            set { this.Set(this.Memento.Bool03, value, newValue => this.Memento.Bool03 = newValue, "StartStopTransmitEnabled"); }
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
        /// Converts the enum back to int? for Int01 and keeps null as null. For example, NoCheck is
        /// stored as its underlying int value.
        /// </summary>
        private void StoreCheckDigitMode(CheckDigitMode? newValue)
        {
            this.Memento.Int01 = newValue == null ? null : (int?)newValue;
        }
    }
}
