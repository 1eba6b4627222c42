/*
 * Builds a CipherLab device configuration from a fixed set of default barcode decoders. The
 * explicit interface method forwards to GetConfiguration. GetConfiguration takes its decoder list
 * from GetDefaultDecoders, which wraps the static GetDefaultDecodersStatic, and pairs that list
 * with a newly constructed DeviceConfigurationMemento. Each call builds new decoder objects and
 * new mementos, so separate configurations share no instances.
 */
using System.Collections.Generic;
using Lanrabex.DeviceSupport.BarcodeModel;
using Lanrabex.DeviceSupport.DeviceModel;
using Lanrabex.Browser.Enterprise;
using Lanrabex.DeviceSupport.Sdks.CipherLab.BarcodeDecoders;

namespace Lanrabex.DeviceSupport.Sdks.CipherLab
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls.
    /// </summary>
    internal class CipherLabConfigurationGenerator : IConfigurationGenerator
    {
        /// <summary>
        /// Callers holding the interface get the IDeviceConfiguration type, while GetConfiguration
        /// gives direct callers the concrete CipherLabDeviceConfiguration.
        /// </summary>
        IDeviceConfiguration IConfigurationGenerator.GenerateConfiguration(IBarcodeScanningService scanningService)
        {
            return GetConfiguration(scanningService);
        }

        public IList<IBarcodeDecoder> GetDefaultDecoders()
        {
            return GetDefaultDecodersStatic();
        }

        /// <summary>
        /// The scanningService argument is not read, so the result depends only on the default
        /// decoder list built anew on each call and a fresh DeviceConfigurationMemento.
        /// </summary>
        public CipherLabDeviceConfiguration GetConfiguration(IBarcodeScanningService scanningService)
        {
            IList<IBarcodeDecoder> defaultDecoders = GetDefaultDecoders();

            return new CipherLabDeviceConfiguration(new DeviceConfigurationMemento(), defaultDecoders);
        }

        private IDeviceConfiguration GenerateConfiguration(IBarcodeScanningService scanningService)
        {
            return this.GetConfiguration(scanningService);
        }

        /// <summary>
        /// Being static, it can be used without a generator instance. It returns a new List on
        /// every call, so a caller may add, remove or reorder decoders without changing what later
        /// calls return.
        /// </summary>
        internal static IList<IBarcodeDecoder> GetDefaultDecodersStatic()
        {
            List<IBarcodeDecoder> list = new List<IBarcodeDecoder>();

            // Forty decoders are added, each with its own new BarcodeDecoderMemento.
            list.Add(new AustralianPostalDecoder(new BarcodeDecoderMemento()));
            list.Add(new AztecDecoder(new BarcodeDecoderMemento()));
            list.Add(new Chinese2Of5Decoder(new BarcodeDecoderMemento()));
            list.Add(new CodabarDecoder(new BarcodeDecoderMemento()));
            list.Add(new Code11Decoder(new BarcodeDecoderMemento()));
            list.Add(new Code128Decoder(new BarcodeDecoderMemento()));
            list.Add(new Code39Decoder(new BarcodeDecoderMemento()));
            list.Add(new Code93Decoder(new BarcodeDecoderMemento()));
            list.Add(new CompositeDecoder(new BarcodeDecoderMemento()));
            list.Add(new DataMatrixDecoder(new BarcodeDecoderMemento()));
            list.Add(new DutchPostalDecoder(new BarcodeDecoderMemento()));
            list.Add(new EanJan13Decoder(new BarcodeDecoderMemento()));
            list.Add(new EanJan8Decoder(new BarcodeDecoderMemento()));
            list.Add(new GS1128Decoder(new BarcodeDecoderMemento()));
            list.Add(new GS1DataBar14Decoder(new BarcodeDecoderMemento()));
            list.Add(new GS1DataBarExpandedDecoder(new BarcodeDecoderMemento()));
            list.Add(new GS1DataBarLimitedDecoder(new BarcodeDecoderMemento()));
            list.Add(new Industrial2Of5Decoder(new BarcodeDecoderMemento()));
            list.Add(new Interleaved2Of5Decoder(new BarcodeDecoderMemento()));
            list.Add(new Isbt128Decoder(new BarcodeDecoderMemento()));
            list.Add(new JapanPostalDecoder(new BarcodeDecoderMemento()));
            // The object initializer sets Enabled = false after the constructor runs, overriding
            // whatever the constructor chose. Four decoders are disabled this way: Korean 3 of 5,
            // Trioptic Code 39, UCC Coupon and UPC-E1.
            list.Add(new Korean3Of5Decoder(new BarcodeDecoderMemento()) { Enabled = false });
            list.Add(new Matrix2Of5Decoder(new BarcodeDecoderMemento()));
            list.Add(new MaxiCodeDecoder(new BarcodeDecoderMemento()));
            list.Add(new MicroPdf417Decoder(new BarcodeDecoderMemento()));
            list.Add(new MicroQRDecoder(new BarcodeDecoderMemento()));
            list.Add(new MsiDecoder(new BarcodeDecoderMemento()));
            list.Add(new Pdf417Decoder(new BarcodeDecoderMemento()));
            list.Add(new PlesseyDecoder(new BarcodeDecoderMemento()));
            list.Add(new QRCodeDecoder(new BarcodeDecoderMemento()));
            list.Add(new TelepenDecoder(new BarcodeDecoderMemento()));
            list.Add(new TriopticCode39Decoder(new BarcodeDecoderMemento()) { Enabled = false });
            list.Add(new UccCouponDecoder(new BarcodeDecoderMemento()) { Enabled = false });
            list.Add(new UKPostalDecoder(new BarcodeDecoderMemento()));
            list.Add(new UpcaDecoder(new BarcodeDecoderMemento()));
            // UPC-E1 is added disabled just before UPC-E0, which keeps its constructor default.
            list.Add(new Upce1Decoder(new BarcodeDecoderMemento()) { Enabled = false });
            list.Add(new Upce0Decoder(new BarcodeDecoderMemento()));
            list.Add(new UpuFicsPostalDecoder(new BarcodeDecoderMemento()));
            list.Add(new USPostalDecoder(new BarcodeDecoderMemento()));
            list.Add(new UspsPostalDecoder(new BarcodeDecoderMemento()));

            // Because it is returned as IList, the caller receives the mutable List itself.
            return list;
        }
    }
}
