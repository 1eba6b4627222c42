/*
 * Converts ringer modes in both directions between Android's media enum and the app's own
 * RingerMode enum, one case per mode. Only Normal, Silent and Vibrate are mapped, and any other
 * value throws ArgumentOutOfRangeException instead of falling back to a default mode.
 */
using System;

namespace Lanrabex.Device
{
    public static class RingerModeExtensions
    {
        /// <summary>
        /// Used when reading a mode from the platform; a cast between the two enums would depend on
        /// their numeric values matching, while the switch depends only on names.
        /// </summary>
        public static RingerMode ToFrameworkMode(this Android.Media.RingerMode mode)
        {
            switch (mode)
            {
                case Android.Media.RingerMode.Normal:
                    return RingerMode.Normal;

                case Android.Media.RingerMode.Silent:
                    return RingerMode.Silent;

                case Android.Media.RingerMode.Vibrate:
                    return RingerMode.Vibrate;

                default:
                    throw new ArgumentOutOfRangeException("Unknown RingerMode " + mode.ToString());
            }
        }

        /// <summary>
        /// Inverse of ToFrameworkMode, so a round trip returns the mode it started from for each of
        /// the three values.
        /// </summary>
        public static Android.Media.RingerMode ToAndroidMode(this RingerMode mode)
        {
            switch (mode)
            {
                case RingerMode.Normal:
                    return Android.Media.RingerMode.Normal;

                case RingerMode.Silent:
                    return Android.Media.RingerMode.Silent;

                case RingerMode.Vibrate:
                    return Android.Media.RingerMode.Vibrate;

                default:
                    throw new ArgumentOutOfRangeException("Unknown RingerMode " + mode.ToString());
            }
        }
    }
}
