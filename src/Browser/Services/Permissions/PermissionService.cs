using Android;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Calcium;
using Calcium.DialogModel;
using Calcium.Logging;
using Calcium.Messaging;
using Calcium.Services;
using Lanrabex.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lanrabex.Browser.Services.Permissions
{
	/// <summary>
	/// Exception raised by PermissionService.
	/// </summary>
	public class PermissionDeniedException : Exception
	{
		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		public PermissionDeniedException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// Provides convenience methods that make it easier to use the IPermissionsService.
	/// </summary>
	public static class PermissionServiceExtensions
	{
		/// <summary>
		/// Tests whether the user has granted external storage permissions.
		/// </summary>
		public static async Task<bool> IsExternalStoragePermissionGranted(this IPermissionsService permissionsService)
		{
			// Both storage permissions are requested together; a toast explains the reason when
			// they are refused.
			var (result, neverAsk) = await permissionsService.ArePermissionsGranted(
				new List<PermissionTo> { PermissionTo.ReadExternalStorage, PermissionTo.WriteExternalStorage },
				rationale: AppResources.Permissions_Rationale_SaveFile);

			if (!result)
			{
				var dialogs = Dependency.Resolve<IDialogService>();
				// neverAsk means the system will not prompt again, so the toast also tells the
				// user how to change the setting.
				if (neverAsk)
				{
#pragma warning disable 4014
					dialogs.ShowToastAsync(AppResources.Permissions_Rationale_SaveFile, AppResources.Permissions_ChangeSettingInstructions);
#pragma warning restore 4014
				}
				else
				{
#pragma warning disable 4014
					dialogs.ShowToastAsync(AppResources.Permissions_Rationale_SaveFile);
#pragma warning restore 4014
				}
			}

			return result;
		}
	}

	/// <summary>
	/// Implements IPermissionsService.
	/// </summary>
	class PermissionsService : ServiceBase, IPermissionsService, IMessageSubscriber<PermissionRequestResultMessage>
	{
		/// <summary>
		/// Results from other requests carry different codes and are ignored by
		/// ReceiveMessageAsync.
		/// </summary>
		const int requestCode = 45130;

		TaskCompletionSource<(bool result, bool neverAsk)> source;

		readonly Dictionary<PermissionTo, string> permissions = new Dictionary<PermissionTo, string>
		{
			{ PermissionTo.ReadExternalStorage, Manifest.Permission.ReadExternalStorage },
			{ PermissionTo.WriteExternalStorage, Manifest.Permission.WriteExternalStorage },
			{ PermissionTo.UseFingerprint, Manifest.Permission.UseFingerprint },
			{ PermissionTo.AccessCourseLocation, Manifest.Permission.AccessCoarseLocation },
			{ PermissionTo.AccessFineLocation, Manifest.Permission.AccessFineLocation },
		};

		public PermissionsService()
		{
			Initialized += HandleInitialized;
		}

		void HandleInitialized(object sender, EventArgs e)
		{
			Messenger.Subscribe(this);
		}

		/// <summary>
		/// Tests whether permissions are granted and requests the user grant permissions if they are not. If rationale is provided this will be shown if needed. Also if a caption is provided it will be used.
		/// </summary>
		/// <param name="permissions">The permissions to check/request. Please separate these in your code for individual actions.</param>
		/// <param name="rationale">Instructions to tell the user why the permission is required.</param>
		/// <param name="caption">An optional caption that can be used with the dialog.</param>
		public async Task<(bool Granted, bool PermissionWasAlreadyRequested)> ArePermissionsGranted(IEnumerable<PermissionTo> permissions, string rationale, string caption = null)
		{
			// Before API 23, permissions are granted at install time, so this is always treated as
			// granted.
			if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.M)
			{
				// Phone does not have permissions.
				return (true, false);
			}

			var systemPermissions = new List<string>();
			foreach (var p in permissions)
			{
				if (!this.permissions.TryGetValue(p, out string sp))
				{
					// Every PermissionTo value passed in must have an entry in the map above.
					throw new ArgumentException("Unknown permission " + p);
				}
				systemPermissions.Add(sp);
			}

			var ungrantedPermissions = new List<string>();
			Activity activity = Dependency.Resolve<Activity>();

			foreach (string permission in systemPermissions)
			{
				if (ContextCompat.CheckSelfPermission(activity, permission) != Permission.Granted)
				{
					ungrantedPermissions.Add(permission);
				}
			}

			if (!ungrantedPermissions.Any())
			{
				return (true, false);
			}

			var settings = Dependency.Resolve<ISettingsService>();
			// Records which permissions have been requested before. A permission with no record
			// gets the explanation dialog even if the system would not show a rationale.
			if (!settings.TryGetSetting("SetOfPermissionsAlreadyAsked", out HashSet<string> alreadyAskedPermissions))
			{
				alreadyAskedPermissions = new HashSet<string>();
			}

			// Is it the first time we have asked?
			bool firstTime = false;
			foreach (var s in ungrantedPermissions)
			{
				if (!alreadyAskedPermissions.Contains(s))
				{
					alreadyAskedPermissions.Add(s);
					firstTime = true;
				}
			}

			// Should we show the dialog, first we find out if the user may have not understood our request.
			var showDialog = firstTime;
			if (!firstTime)
			{
				// If the user said no.
				foreach (string permission in ungrantedPermissions)
				{
					if (ActivityCompat.ShouldShowRequestPermissionRationale(activity, permission))
					{
						showDialog = true;
						break;
					}
				}
			}

			// A permission asked for before, with no rationale wanted by the system, is treated as
			// "don't ask again".
			if (!showDialog)
			{
				// The user has perhaps selected not to see the dialog again.
				return (false, true);
			}

			var dialogResult = await DialogService.AskOkCancelQuestionAsync(rationale, caption ?? AppResources.Permissions_PermissionRequired);
			if (!dialogResult)
			{
				// User wishes to cancel.
				return (false, false);
			}

			settings.SetSetting("SetOfPermissionsAlreadyAsked", alreadyAskedPermissions);

			// User has said yes, so request.
			source = new TaskCompletionSource<(bool result, bool neverAsk)>();

			activity.RequestPermissions(ungrantedPermissions.ToArray(), requestCode);

			return await source.Task;
		}

		public Task<(bool Granted, bool PermissionWasAlreadyRequested)> IsPermissionsGranted(PermissionTo permission, string rationale, string caption = null)
			=> ArePermissionsGranted(new List<PermissionTo> { permission }, rationale, caption);

		/// <summary>
		/// Called when the user has selected either grant or deny for the requested permissions.
		/// </summary>
		/// <param name="message">The result of the permission request.</param>
		public Task ReceiveMessageAsync(PermissionRequestResultMessage message)
		{
			if(message.RequestCode == requestCode)
			{
				var results = message.GrantResults;
				// Every grant result must be granted; an empty result array counts as not
				// granted.
				var tcs = source;
				source = null;
				bool result = results != null && results.Any() && results.All(r => r == Permission.Granted);

				tcs?.TrySetResult((result, false));
			}
			return Task.CompletedTask;
		}
	}
}
