/*
 * Forwards a hardware button press to the page as the device.onButtonPress event, then runs the
 * button's suggested native action unless the page's reply marks the press handled.
 * InvokeButtonPressedJavaScriptEvent builds the event arguments, serializes them as camelCase
 * JSON, Base64-encodes them into a publishNativeEvent_HSV12 call, and parses whatever the page
 * returns. The native actions share barcodeUtility with the rest of the extension, so scans
 * started or ended here are the same ones the scanning handlers process.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Calcium;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Lanrabex.Browser.ApplicationModel;
using Lanrabex.Browser.ApplicationModel.ButtonSimulation;
using Lanrabex.Browser.Enterprise.HardwareButtonModel;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser.Enterprise
{
    partial class EnterpriseExtension:
        IMessageSubscriber<HardwareButtonPressedMessage>
    {
        /// <summary>
        /// The page handler runs first; native actions run unless the page returned arguments that
        /// are marked Handled.
        /// </summary>
        async Task IMessageSubscriber<HardwareButtonPressedMessage>.ReceiveMessageAsync(HardwareButtonPressedMessage message)
        {
            // NOTE WELL: This method is called on a background thread.

            var result = await this.InvokeButtonPressedJavaScriptEvent(message);

            // A null result comes from a hidden page or a failed call; the button's suggested
            // action still runs in that case.
            if (result != null && result.Handled)
            {
                return;
            }

            // Down and Up are checked separately. BeginBarcodeScan acts only on Down, and the
            // other actions act only on Up, so a full press runs each action once.
            if (message.State == ButtonState.Down)
            {
                if (message.SuggestedAction == SuggestedAction.BeginBarcodeScan)
                {
                    this.barcodeUtility.BeginScan();
                }
            }

            if (message.State == ButtonState.Up)
            {
                if (message.SuggestedAction == SuggestedAction.OpenMenu)
                {
                    IRootViewModel root;
                    // The menu toggle applies only when the root view model is the main one.
                    if (Dependency.TryResolve(out root) && root is IMainViewModel)
                    {
                        Dependency.Resolve<Lanrabex.Browser.Views.MainViewModel.MainViewModelCommands>().ToggleApplicationBarExpandedCommand.Execute(null);
                    }
                    
                }
                else if (message.SuggestedAction == SuggestedAction.NavigateBack)
                {
                    // Back and Home are not performed here; a ButtonSimulationMessage is published
                    // and awaited, and other subscribers carry out the navigation.
                    await Dependency.Resolve<IMessenger>().PublishAsync(new ButtonSimulationMessage(KnownButton.Back));
                }
                else if (message.SuggestedAction == SuggestedAction.OpenHome)
                {
                    await Dependency.Resolve<IMessenger>().PublishAsync(new ButtonSimulationMessage(KnownButton.Home));
                }
                else if (message.SuggestedAction == SuggestedAction.ToggleBarcodeScan)
                {
                    this.barcodeUtility.ToggleScan();
                }
                else if (message.SuggestedAction == SuggestedAction.EndBarcodeScan)
                {
                    this.barcodeUtility.EndScan();
                }
            }
        }

        private async Task<JSHardwareButtonPressArgs> InvokeButtonPressedJavaScriptEvent(HardwareButtonPressedMessage message)
        {
            // A hidden or missing browser yields null, which the caller treats as not handled.
            var vm = this.BrowserViewModel;

            if (vm == null || !vm.Visible)
            {
                return null;
            }

            // Only ButtonId and State are set, so the page does not learn the suggested action.
            var jsonObject = new JSHardwareButtonPressArgs 
            {
                ButtonId = message.ButtonId,
                State = message.State  
            };

            var json = JsonConvert.SerializeObject(jsonObject, new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });
            // Base64 keeps quotes and backslashes in the JSON from ending the double-quoted
            // literal in the script call.
            var base64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
            var nativeEvent = "device.onButtonPress";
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

            // The reply is parsed with the same camelCase resolver. A parse failure is logged and
            // falls through to null, so the native action still runs.
            if (jsReturn != null)
            {
                try
                {
                    var jsArgs = JsonConvert.DeserializeObject<JSHardwareButtonPressArgs>(jsReturn.ToString(), new JsonSerializerSettings { ContractResolver = new CamelCasePropertyNamesContractResolver() });

                    return jsArgs;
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
