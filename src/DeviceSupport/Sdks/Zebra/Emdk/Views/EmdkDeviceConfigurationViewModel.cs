using System;

namespace Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.Views
{
    /// <summary>
    /// Zebra EMDK device configuration view model.
    /// </summary>
    public class EmdkDeviceConfigurationViewModel : Lanrabex.DeviceSupport.Views.DeviceConfigurationViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="EmdkDeviceConfigurationViewModel" /> class
        /// </summary>
        /// <param name="configuration">
        /// The configuration.
        /// </param>
        /// <param name="saveAction">
        /// The save Action.
        /// </param>
        public EmdkDeviceConfigurationViewModel(IDeviceConfiguration configuration, Action saveAction)
            : base(configuration, saveAction)
        {
            // The title is supplied as a function, so the base class reads it when it needs it;
            // this view model always returns the same fixed text.
            this.TitleFunc = () => "Zebra Configuration";
        }
    }
}
