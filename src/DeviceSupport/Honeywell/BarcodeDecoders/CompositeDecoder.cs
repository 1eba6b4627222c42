/*
 * Exposes the Composite decoder's length limits as nullable properties stored in the MinimumLength
 * and MaximumLength fields of the base class's memento. Each setter passes four things to the base
 * Set: the current value, the new value, a delegate that writes the field, and the property name.
 * The constructors give the base the Composite id and the name "Composite". The explicit
 * IBarcodeDecoder members forward to the base.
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
    /// Summary description for CompositeDecoder.
    /// </summary>
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class CompositeDecoder : HoneywellDecoderWithLengthBase, ICompositeDecoder
    {
        /// <summary>
        /// These constants feed the Option attributes as the advertised defaults: 1 to 300.
        /// </summary>
        internal const int minimumLengthDefaultValue = 1;
        internal const int maximumLengthDefaultValue = 300;

        #region
        /// <param name="memento">The memento containing all settings (if no settings provide null).</param>
        public CompositeDecoder(BarcodeDecoderMemento memento)
            : base(memento, (int)BarcodeDecoderId.Composite, "Composite")
        {
        }

        /// <summary>
        /// Chains to the memento constructor with null, the documented no-settings case.
        /// </summary>
        public CompositeDecoder()
            : this(null)
        {
        }
        #endregion
      

        #region
        [Option(Title = "Minimum Length", DefaultValue=minimumLengthDefaultValue)]
        public override int? MinimumLength
        {
            // Reads the memento directly, so null means no limit is stored, not the default of 1.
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
    }
}
