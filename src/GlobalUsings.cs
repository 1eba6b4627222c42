// The decoder id enums some decoder classes name by their other names.
global using EmdkDecoderEnum = Lanrabex.DeviceSupport.Sdks.Zebra.Emdk.EmdkDecoderId;
global using BarcodeDecoderId = Lanrabex.DeviceSupport.Honeywell.BarcodeDecoders.HoneywellDecoderId;
