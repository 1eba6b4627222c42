/*
 * Creates, lists and applies device configurations for the SDKs it supports. It builds a
 * configuration from an XElement or a default one for an SDK id, and can generate a full list. It
 * shows or resets such a list with a save callback and pushes one configuration to the device.
 */
using System.Collections.Generic;
using System;
using System.Xml.Linq;

namespace Lanrabex.DeviceSupport
{
    internal interface IDeviceConfigurationService
	{
        IDeviceConfiguration CreateConfiguration(XElement element);
        IEnumerable<DeviceSdkName> SdkNames { get; }
        int DeviceSdkId { get; }
        IDeviceConfiguration GenerateDefaultDeviceConfiguration(int deviceSdkId);
        IEnumerable<int> SupportedDeviceSdkIds { get; }
        IList<IDeviceConfiguration> GenerateDeviceConfigurations();
        void ShowDeviceConfiguration(IList<IDeviceConfiguration> deviceConfigurations, Action saveAction);
        /// <summary>
        /// raiseExceptionOnError lets the caller choose whether a configuration error throws.
        /// </summary>
        void ConfigureDevice(IDeviceConfiguration configuration, bool raiseExceptionOnError);
        /// <summary>
        /// The callback receives a bool, unlike the plain Action that ShowDeviceConfiguration
        /// takes.
        /// </summary>
        void ResetDeviceConfiguration(IList<IDeviceConfiguration> configurations, Action<bool> saveAction);
    }
}
