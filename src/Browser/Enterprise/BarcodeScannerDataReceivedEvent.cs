/*
 * Carries one scan from a scanner to its subscribers. It holds the decoded text, the raw bytes as
 * Base64, the symbology id and name, the device id and the time. A one-way Handled flag lets a
 * subscriber claim the scan.
 */
using System;
using Calcium;
using Lanrabex.Browser.Controls;

namespace Lanrabex.Browser.Enterprise
{
    internal class BarcodeScannerDataReceivedEvent
    {
        private bool handled;

        public BarcodeScannerDataReceivedEvent(object sender, string text, string rawDataInBase64, int symbologyId, string symbologyName, string scannerDeviceId, DateTime timestamp, object nativeSymbologyId)
        {
            // Only the sender is required. Every other value is stored as given, null included.
            this.Sender = sender.AssertIsNotNull(nameof(sender));
            this.Text = text;
            this.RawDataInBase64 = rawDataInBase64;
            this.SymbologyId = symbologyId;
            this.SymbologyName = symbologyName;
            this.ScannerDeviceId = scannerDeviceId;
            this.Timestamp = timestamp;
            this.NativeSymbologyId = nativeSymbologyId;
        }

        public string Text { get; private set; }

        public string RawDataInBase64 { get; private set; }

        public int SymbologyId { get; private set; }

        public string SymbologyName { get; private set; }

        public string ScannerDeviceId { get; private set; }


        /// <summary>
        /// Timestamp and NativeSymbologyId stay publicly settable after construction, unlike the
        /// other values.
        /// </summary>
        public DateTime Timestamp { get; set; }

        public object NativeSymbologyId { get; set; }
        public object Sender { get; private set; }

        public bool Handled
        {
            get { return this.handled; }
            set
            {
                // If the value is false (unhandled) ignore. Once the event is handled it cannot become unhandled again.
                if (value)
                {
                    this.handled = true;
                }
            }
        }
    }
}
