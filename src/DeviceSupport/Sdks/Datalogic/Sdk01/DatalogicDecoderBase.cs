/*
 * Base for Datalogic decoders without length limits. It passes BarcodeDecoderBase the same fixed
 * value 20 that the length-aware base uses.
 */
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01
{
    public abstract class DatalogicDecoderBase : BarcodeDecoderBase
    {
        protected DatalogicDecoderBase(BarcodeDecoderMemento memento, int decoderId, string name)
            : base(memento, decoderId, name, 20)
        {
        }
    }
}
