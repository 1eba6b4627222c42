/*
 * Datalogic device configuration that hands its memento and decoder collection to
 * DeviceConfigurationBase, together with the value 20 that the Datalogic decoder bases also pass.
 */
using System.Collections.Generic;
using System.Reflection;
using Calcium.InversionOfControl;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.DeviceModel;

namespace Lanrabex.DeviceSupport.Sdks.Datalogic.Sdk01
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class DatalogicDeviceConfiguration : DeviceConfigurationBase
    {
        public DatalogicDeviceConfiguration(DeviceConfigurationMemento memento, IEnumerable<IBarcodeDecoder> decoders)
            : base(memento, 20, decoders)
        {
        }

        [InjectDependencies]
        public DatalogicDeviceConfiguration() : this(null, null)
        {
        }
    }
}
