/*
 * Shows the device SDKs that the device configuration service reports as supported, marking the
 * device's current SDK with " <-", and passes the chosen SDK id to a callback given as the
 * navigation argument. The list is built on first read and then cached, and a tap looks up the
 * cached entry by its position.
 */
using Android.Widget;
using Calcium;
using Lanrabex.DeviceSupport;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanrabex.Browser.Views
{
    public class DeviceSdkChooserViewModel : CustomViewModel
    {
        private IReadOnlyList<IDeviceConfiguration> deviceConfigurations;
        private Action<int> completeAction;
        private IReadOnlyList<SelectableItem> sdkNames;

        public DeviceSdkChooserViewModel()
            : base(() => AppResources.DeviceSdkChooser_Title)
        {
            // A null argument passes this cast and is rejected by the check below; an argument of
            // another type fails the cast itself.
            this.completeAction = (Action<int>)NavigationService.NavigationArgument;

            if (this.completeAction == null)
            {
                throw new Exception("completeAction should be set during the navigation.");
            }

            NoHistory = true;
        }

        public IReadOnlyList<SelectableItem> SdkNames
        {
            get
            {
                if (this.sdkNames == null)
                {
                    IDeviceConfigurationService deviceConfigurationService = Dependency.Resolve<IDeviceConfigurationService>();
                    List<int> supportedIds = deviceConfigurationService.SupportedDeviceSdkIds.ToList();
                    int deviceSdkId = deviceConfigurationService.DeviceSdkId;
                    // Example: names with ids 1, 2 and 3, supported ids {1, 3} and device id 3
                    // give two items, the second ending in " <-".
                    List<SelectableItem> items = deviceConfigurationService.SdkNames
                        .Where(x => supportedIds.Contains(x.Id))
                        .Select(x => new SelectableItem(x.Name + (x.Id == deviceSdkId ? " <-" : string.Empty), x))
                        .ToList();
                    this.sdkNames = new ReadOnlyCollection<SelectableItem>(items);
                }

                return this.sdkNames;
            }
        }
        
        public void HandleItemClick(object deviceSdkChooserViewModel, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                int index = e.Position;
                // The position indexes the same cached list, so the order matches what is shown; a
                // bad position or an exception from the callback is logged.
                int sdkId = ((DeviceSdkName)SdkNames[index].Item).Id;
                this.completeAction.Invoke(sdkId);
            }
            catch (Exception ex)
            {
                Log.Error("Problem handling item click in DeviceSdkChooserViewModel", ex);
            }
        }
    }
}
