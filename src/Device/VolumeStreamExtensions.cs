/*
 * Maps volume stream kinds between the app's VolumeStream enum and Android's Media.Stream enum in
 * both directions. Each direction handles the same eight streams: Alarm, Dtmf, Music,
 * Notification, NotificationDefault, Ring, System and VoiceCall. Anything else throws
 * ArgumentOutOfRangeException, so callers can rely on every returned value having a counterpart on
 * the other side.
 */
using System;

namespace Lanrabex.Device
{
    public static class VolumeStreamExtensions
    {
        /// <summary>
        /// Explicit cases keep the mapping correct even if the two enums number their members
        /// differently; adding a member to VolumeStream needs a new case here and in
        /// ToFrameworkStream, or it will throw.
        /// </summary>
        public static Android.Media.Stream ToAndroidStream(this VolumeStream stream)
        {
            switch (stream)
            {
                case VolumeStream.Alarm:
                    return Android.Media.Stream.Alarm;

                case VolumeStream.Dtmf:
                    return Android.Media.Stream.Dtmf;

                case VolumeStream.Music:
                    return Android.Media.Stream.Music;

                case VolumeStream.Notification:
                    return Android.Media.Stream.Notification;

                case VolumeStream.NotificationDefault:
                    return Android.Media.Stream.NotificationDefault;

                case VolumeStream.Ring:
                    return Android.Media.Stream.Ring;

                case VolumeStream.System:
                    return Android.Media.Stream.System;

                case VolumeStream.VoiceCall:
                    return Android.Media.Stream.VoiceCall;

                // Reached by any VolumeStream value outside the eight names, including an integer
                // cast to the enum.
                default:
                    throw new ArgumentOutOfRangeException("Unknown value " + stream.ToString());
            }
        }


        /// <summary>
        /// Lists the same eight streams in a different order, which does not matter for a switch; a
        /// round trip such as Ring to Android and back gives Ring again.
        /// </summary>
        public static VolumeStream ToFrameworkStream(this Android.Media.Stream stream)
        {
            switch (stream)
            {
                case Android.Media.Stream.NotificationDefault:
                    return VolumeStream.NotificationDefault;

                case Android.Media.Stream.VoiceCall:
                    return VolumeStream.VoiceCall;

                case Android.Media.Stream.System:
                    return VolumeStream.System;

                case Android.Media.Stream.Ring:
                    return VolumeStream.Ring;

                case Android.Media.Stream.Music:
                    return VolumeStream.Music;

                case Android.Media.Stream.Alarm:
                    return VolumeStream.Alarm;

                case Android.Media.Stream.Notification:
                    return VolumeStream.Notification;

                case Android.Media.Stream.Dtmf:
                    return VolumeStream.Dtmf;

                // Android stream values the app has no member for end up here rather than being
                // mapped to a nearby stream.
                default:
                    throw new ArgumentOutOfRangeException("Unknown value " + stream.ToString());
            }
        }

    }
}
