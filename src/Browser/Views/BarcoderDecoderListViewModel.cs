/*
 * Lists the barcode decoders of the device configuration passed as the navigation argument,
 * exposing the dictionary's values as a bindable collection that raises change notification when
 * replaced.
 */
using System.Collections.Generic;
using Calcium;
using Lanrabex.DeviceSupport;
using Lanrabex.DeviceSupport.BarcodeModel;

namespace Lanrabex.Browser.Views
{
    public class BarcoderDecoderListViewModel : CustomViewModel
    {
        private IEnumerable<IBarcodeDecoder> decoders;

        public BarcoderDecoderListViewModel()
        {
            // The navigation argument must be an IDeviceConfiguration; any other non-null type
            // makes this cast throw.
            var deviceConfiguration = (IDeviceConfiguration)this.NavigationService.NavigationArgument;
            this.Decoders = deviceConfiguration.BarcodeDecoderDictionary.Values;
        }

        [System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        public IEnumerable<IBarcodeDecoder> Decoders
        {
            get { return this.decoders; }
            set { this.Set(ref this.decoders, value); }
        }
    }
}
