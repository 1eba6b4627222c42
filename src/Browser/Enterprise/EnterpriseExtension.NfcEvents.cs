/*
 * Passes a received NFC tag to the page as the nfc.onTagReceived event. This happens only when the
 * message is not cancelled, the page is visible, the remote application enables NFC receive and
 * the payload is present. The tag is wrapped in JSTagReceivedEventArgs, serialized as camelCase
 * JSON and Base64-encoded into a publishNativeEvent_HSV12 call. The page's reply is parsed back
 * into the same type, but the subscriber discards it.
 */
using System.Text;
using Lanrabex.Browser.BrowserModel;
using Calcium.Messaging;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System;
using Newtonsoft.Json.Serialization;
using Lanrabex.Browser.NfcModel;

namespace Lanrabex.Browser.Enterprise
{
    partial class EnterpriseExtension
        :IMessageSubscriber<NfcTagReceivedMessage>
    {
        async Task IMessageSubscriber<NfcTagReceivedMessage>.ReceiveMessageAsync(NfcTagReceivedMessage message)
        {
            // The parsed reply is not used, so the page cannot change what happens after a tag is
            // received.
            await this.InvokeNfcTagReceived(message);
        }

        private async Task<JSTagReceivedEventArgs> InvokeNfcTagReceived(NfcTagReceivedMessage message)
        {
            // A cancelled message is dropped before any browser or setting is consulted.
            if (message.Cancel)
            {
                return null;
            }

            var vm = this.BrowserViewModel;

            if (vm == null || !vm.Visible)
            {
                return null;
            }

            // The tag is forwarded to the page only when this remote application enables NFC
            // receive.
            if (this.RemoteApplication.NfcReceiveEnabled == false)
            {
                return null;
            }

            var tag = message.Payload;
            if (tag == null)
            {
                // A null payload is logged and skipped rather than sent to the page as an empty
                // event.
                Log.Warn($"{nameof(NfcTagReceivedMessage)}.{nameof(message.Payload)} should not be null.");
                return null;
            }

            var jsArgs = new JSTagReceivedEventArgs(tag);

            var json = JsonConvert.SerializeObject(jsArgs, new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });
            var base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
            var eventName = "nfc.onTagReceived";
            var javascript = $"pageHost.ii.publishNativeEvent_HSV12(\"{eventName}\", \"{base64}\")";

            object jsReturn = null;

            try
            {
                // An invoke failure is logged, leaving jsReturn null, so the method returns null.
                jsReturn = await vm.browserProxy.InvokeScriptAsync(javascript);
            }
            catch (Exception error)
            {
                this.Log.Warn($"Unable to invoke enterprise script publishNativeEvent_HSV12 for {eventName}." + json, error);
            }

            if (jsReturn != null)
            {
                try
                {
                    // A reply that is not valid JSON for JSTagReceivedEventArgs is logged and ends
                    // in a null return.
                    var args = JsonConvert.DeserializeObject<JSTagReceivedEventArgs>(jsReturn.ToString(), new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });

                    return args;
                }
                catch (Exception error)
                {
                    this.Log.Warn($"Unable to convert result string after invoke enterprise script publishNativeEvent_HSV12 {json}", error);
                }
            }

            return null;
        }
    }
}
