/*
 * Base for CipherLab decoders: each subclass supplies a memento, id and name, and the constructor
 * adds a fixed 70 for BarcodeDecoderBase.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public abstract class CipherLabDecoderBase : BarcodeDecoderBase
    {
        protected CipherLabDecoderBase(BarcodeDecoderMemento memento, int decoderId, string name) : base(memento, decoderId, name, 70)
        {
        }
    }
}
