/*
 * Publishes each KeyPressMessage to the page as event device.onKeyPress and lets the page claim
 * it. The key code text and an Up state are serialized to camel-case JSON, Base64 encoded and
 * passed to publishNativeEvent_HSV12. If the page's reply parses with a true handled flag, the
 * message is marked handled.
 */
using System;
using System.Threading.Tasks;
using Android.Views;
using Calcium;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.ApplicationModel.ButtonSimulation;
using Lanrabex.Browser.BrowserModel;
using Lanrabex.Browser.Enterprise.HardwareButtonModel;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser.Enterprise
{
    partial class EnterpriseExtension: IMessageSubscriber<KeyPressMessage>
    {
        /// <summary>
        /// When the browser is absent or hidden nothing is sent and the message stays unhandled.
        /// </summary>
        async Task IMessageSubscriber<KeyPressMessage>.ReceiveMessageAsync(KeyPressMessage message)
        {
            var vm = this.BrowserViewModel;

            if (vm == null || !vm.Visible)
            {
                return;
            }

            // Every message is reported with state Up.
            var jsonObject = new JSKeyPressEventArgs
            {
                ButtonId = message.Keycode.ToString(),
                State = Enterprise.KeyModel.KeyState.Up
            };

            var json = JsonConvert.SerializeObject(jsonObject, new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });
            var base64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(json));
            var nativeEvent = "device.onKeyPress";
            var javascript = $"pageHost.ii.publishNativeEvent_HSV12(\"{nativeEvent}\", \"{base64}\")";

            object jsReturn = null;

            try
            {
                jsReturn = await vm.browserProxy.InvokeScriptAsync(javascript);
            }
            catch (Exception error)
            {
                this.Log.Warn($"Unable to invoke enterprise script publishNativeEvent_HSV12 {json}", error);
            }

            // A null reply, such as a page without the host script, leaves the message unhandled.
            if (jsReturn != null)
            {
                try
                {
                    // A reply that deserializes to null makes args.Handled throw, and the catch
                    // below logs it the same way as a parse failure.
                    var args = JsonConvert.DeserializeObject<JSHardwareButtonPressArgs>(jsReturn.ToString(), new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });

                    if (args.Handled)
                    {
                        message.SetHandled();
                    }
                }
                catch (Exception error)
                {
                    this.Log.Warn($"Unable to convert result string after invoke enterprise script publishNativeEvent_HSV12 {json}", error);
                }
            }
        }
    }
}
