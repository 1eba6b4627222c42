/*
 * Carries Android permission request results through the messenger and uses them in an option that
 * requires fingerprint authorization at launch. Turning the option on checks for permission first.
 * If permission is missing, the option requests it and stores the setting only when a result
 * arrives with the matching request code. Whether the option is available is computed once and
 * cached, and a change to the launch passcode setting clears that cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.Content.PM;
using Calcium;
using Calcium.Messaging;
using Calcium.Services;
using Calcium.UserOptionsModel;
using Calcium.UserOptionsModel.UserOptions;
using Lanrabex.Browser.Services;
using Calcium.SettingsModel;

namespace Lanrabex.Browser
{

    public class PermissionRequestResultMessage
    {
        public PermissionRequestResultMessage(int requestCode, string[] permissions) :
            this(requestCode, permissions, null)
        {
        }
        public PermissionRequestResultMessage(int requestCode, string[] permissions, Permission[] grantResults)
        {
            RequestCode = requestCode;
            Permissions = permissions;
            // A null grant array becomes an empty one, so GrantResults can always be enumerated;
            // the two-argument constructor relies on this.
            GrantResults = grantResults ?? new Permission[0];
        }
        public IEnumerable<string> Permissions { get;  }
        public int RequestCode { get; }
        public IEnumerable<Permission> GrantResults { get;  }
    }

	public class FingerprintOption: CompositeOption, INotifyPropertyChanged, IMessageSubscriber<PermissionRequestResultMessage>, IMessageSubscriber<SettingChangeEventArgs>
	{
		public FingerprintOption() :
			base(() => AppResources.Options_RequireFingerprintAuthorizationAtLaunch)
		{
			TemplateNameFunc = () => "Fingerprint";
			fingerprintEnabledOption = new BooleanUserOption(() => AppResources.Options_RequireFingerprintAuthorizationAtLaunch, "FingerprintReaderEnabled",()=> AppSettings.fingerprintReaderEnabledDefaultValue);
			AddOption(fingerprintEnabledOption);
			// Subscribes during construction, so the instance receives permission results and
			// setting changes from then on.
			Dependency.Resolve<IMessenger>().Subscribe(this);
		}

		public bool FingerprintEnabled
		{
			get
			{
				return fingerprintEnabledOption.ReaderWriter.Setting;
			}
			set
			{
				// Setting true may store nothing yet: without permission, the value waits for the
				// permission result.
				SetFingerprintEnabledAsync(value);
			}
		}
		void SetFingerprintEnabledAsync(bool value)
		{
			if (value)
			{
				IFingerprintService fingerprintService = Dependency.Resolve<IFingerprintService>();

				if (!fingerprintService.HasPermission())
				{
					try
					{
						// Set before the request so that the result message is acted upon. It is
						// cleared again if the request throws, so that a later result is then
						// ignored.
						waitingForPermission = true;
						fingerprintService.RequestPermission();
					}
					catch (Exception)
					{
						this.waitingForPermission = false;
					}
				}
				else
				{
					SetFingerprintRequiredValue(true);
				}
			}
			else
			{
				SetFingerprintRequiredValue(false);
			}
		}

		void SetFingerprintRequiredValue(bool required)
		{
			fingerprintEnabledOption.ReaderWriter.Setting = required;
			OnPropertyChanged(nameof(FingerprintEnabled));
		}

		public bool Enabled
		{
			get
			{
				// Computed once and cached in enabled. The result is false whenever no app
				// passcode is set. Otherwise it needs fingerprint hardware, and when permission is
				// already held, at least one enrolled fingerprint. Without permission, enrollment
				// is not checked, so hardware alone is enough.
				if (!enabled.HasValue)
				{
					if (!Dependency.Resolve<IPasscodeService>().AppPasscodeSet)
					{
						enabled = false;
						return false;
					}
					IFingerprintService fingerprintService = Dependency.Resolve<IFingerprintService>();
					bool isEnabled = fingerprintService.FingerprintHardwareAvailable();
					if (fingerprintService.HasPermission())
					{
						isEnabled &= fingerprintService.HasEnrolledFingerprints();
					}
					this.enabled = isEnabled;
				}
				return enabled.Value;
			}
		}

		Task IMessageSubscriber<PermissionRequestResultMessage>.ReceiveMessageAsync(PermissionRequestResultMessage message)
		{
			if (message.RequestCode == 19253)
			{
				bool allowed = false;
				// Permission is treated as allowed when it appears in the list and its grant
				// result says granted.
				var grants = new List<Permission>(message.GrantResults);
				// Permissions and GrantResults are matched by position, and a permission beyond
				// the end of the grant list counts as not granted. Example: permissions [CAMERA,
				// USE_FINGERPRINT] with results [Granted, Denied] leave allowed false.
				int index = 0;
				foreach (string permission in message.Permissions)
				{
					if (permission == fingerprintPermission && index < grants.Count && grants[index] == Permission.Granted)
					{
						allowed = true;
					}
					index++;
				}

				if (waitingForPermission)
				{
					// A denial stores false, while a grant goes back through the permission check
					// before true is stored.
					SetFingerprintEnabledAsync(allowed);
				}
			}
			return Task.CompletedTask;
		}

		public Task ReceiveMessageAsync(SettingChangeEventArgs message)
		{
			if (message.SettingName== "LaunchPasscodeRequired")
			{
				// Clearing the cache makes the next read of Enabled recompute it against the new
				// passcode state.
				enabled = null;
				OnPropertyChanged(nameof(Enabled));
			}
			return Task.CompletedTask;
		}

		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add
			{
				// The explicit interface event forwards to the base class event, so both ways of
				// subscribing share the same handlers.
				base.PropertyChanged += value;
			}
			remove
			{
				base.PropertyChanged -= value;
			}
		}

		private BooleanUserOption fingerprintEnabledOption;

		const string fingerprintPermission = "android.permission.USE_FINGERPRINT";
		bool waitingForPermission;
		bool? enabled;
	}
}
