/*
 * Plain data holders describing the device and its display, where SystemInfo carries a nested
 * DisplayInfo. They have no behaviour of their own and are marked Serializable for serializers
 * that honour that attribute.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;

namespace Lanrabex.Browser.Enterprise.ScriptProcessors 
{
    [Serializable]
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class DisplayInfo
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public double Density { get; set; }
        public int DensityDpi { get; set; }
        public float HeightDpi { get; set; }
        public float WidthDpi { get; set; }
        public float ScaledDensity { get; set; }
    }

    [Serializable]
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class SystemInfo
    {
        public string Manufacturer { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
        public string Board { get; set; }
        public string Hardware { get; set; }
        public string Serial { get; set; }
        public string DeviceId { get; set; }
        public int ApiLevel { get; set; }
        public string Sdk { get; set; }
        public string BuildId { get; set; }
        public long BuildTime { get; set; }
        public string BuildVersion { get; set; }
        /// <summary>
        /// The display details serialize as a child object inside SystemInfo rather than as flat
        /// fields.
        /// </summary>
        public DisplayInfo DisplayInfo { get; set; }
    }
}
