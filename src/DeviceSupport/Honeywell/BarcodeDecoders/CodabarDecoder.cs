/*
 * Exposes the Codabar decoder's settings as nullable properties stored in fields of the
 * BarcodeDecoderMemento held by the base class. Check digit mode is stored in Int01, concat in
 * Bool01, start/stop transmit in Bool02, and the length limits in MinimumLength and MaximumLength.
 * Each setter passes four things to the base Set: the current stored value, the new value, a
 * delegate that writes the field, and the property name. The constructors give the base the
 * Codabar id and the name "Codabar".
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
    /// Summary description for CodabarDecoder.
    /// </summary>
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class CodabarDecoder : HoneywellDecoderWithLengthBase, ICodabarDecoder
    {
        /// <summary>
        /// The Option attributes below write the check digit, concat and start/stop defaults as
        /// literals rather than using these constants, so the attribute defaults do not follow
        /// edits to them.
        /// </summary>
        internal const CheckDigitMode checkDigitModeDefaultValue = Lanrabex.DeviceSupport.Honeywell.CheckDigitMode.NoCheck;
        internal const bool concatDefaultValue = false;
        internal const bool startStopTransmitDefaultValue = false;

        /// <summary>
        /// These constants feed the Minimum Length and Maximum Length Option attributes, so editing
        /// them changes those defaults directly.
        /// </summary>
        internal const int minimumLengthDefaultValue = 2;
        internal const int maximumLengthDefaultValue = 60;

        #region
        /// <param name="memento">The memento containing all settings (if no settings provide null).</param>
        public CodabarDecoder(BarcodeDecoderMemento memento)
            : base(memento, (int)BarcodeDecoderId.Codabar, "Codabar")
        {
        }

        /// <summary>
        /// Chains to the memento constructor with null, which the parameter doc describes as the
        /// no-settings case.
        /// </summary>
        public CodabarDecoder()
            : this(null)
        {
        }
        #endregion
      

        #region
        [Option(Title = "Check Digit Mode", DefaultValue=Lanrabex.DeviceSupport.Honeywell.CheckDigitMode.NoCheck)]
        public CheckDigitMode? CheckDigitMode
        {
            get
            {
                // A null Int01 means no mode is stored and comes back as null. The cast does not
                // validate, so a stored 99 would come back as a CheckDigitMode value that matches
                // no named member.
                var intValue = this.Memento.Int01;

                return (intValue == null) ? null : (CheckDigitMode?)intValue;
            }
            set
            {
                // The old value is cast to the enum type so that Set receives both values as
                // CheckDigitMode?. The write goes through StoreCheckDigitMode because the memento
                // field holds an int.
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
        [Option(Title = "Concat", DefaultValue=false)]
        public bool? ConcatEnabled
        {
            // Concat uses Bool01 and start/stop transmit uses Bool02, so each setting keeps its
            // own memento field.
            get { return this.Memento.Bool01; }
            set { this.Set(this.Memento.Bool01, value, newValue => this.Memento.Bool01 = newValue, "ConcatEnabled"); }
        }
        #endregion
        #region
        [Option(Title = "Start Stop Transmit", DefaultValue=false)]
        public bool? StartStopTransmitEnabled
        {
            get { return this.Memento.Bool02; }
            set { this.Set(this.Memento.Bool02, value, newValue => this.Memento.Bool02 = newValue, "StartStopTransmitEnabled"); }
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
        /// These explicit members forward to the base, so IBarcodeDecoder callers read and write
        /// the same state. DecoderId and Name are get-only here.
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
        private void StoreCheckDigitMode(CheckDigitMode? newValue)
        {
            this.Memento.Int01 = newValue == null ? null : (int?)newValue;
        }
    }
}
