/*
 * Fingerprint support, with probes for hardware, enrolled fingerprints, a lock screen and
 * permission. Authentication starts either through the void Authenticate or through the awaited
 * AuthenticateAsync, and CancelAuthenticate stops it. The interface extends
 * INotifyPropertyChanged, so views can bind to flags such as AwaitingFingerprint and
 * CanAuthenticate.
 */
using System.Security.Cryptography;
using System.Threading.Tasks;
using Android.Content;
using Java.Lang;

namespace Lanrabex.Browser.Services
{
	using System.ComponentModel;

    internal interface IFingerprintService : INotifyPropertyChanged
    {
        bool FingerprintHardwareAvailable();

        void RequestPermission();

        bool HasEnrolledFingerprints();

        bool HasLockscreen();

        bool HasPermission();

        void Authenticate();

        Task<object> AuthenticateAsync();

        bool LaunchFingerprintRequired { get; }

        bool AwaitingFingerprint { get; }

        void CancelAuthenticate();

        bool CanAuthenticate { get; }

	}
}
