/*
 * Supplies localized UI text as static properties, each of which passes an Android string resource
 * ID to a private lookup that reads the text from the application context and stores it in
 * stringCache by ID. A separate public lookup finds a resource by its name through dictionary and
 * does not use the cache. The class subscribes to UICultureChangingMessage, and each such message
 * empties stringCache so the next read of any property reads the resource again. Until an
 * application context exists, the properties return a fixed fallback text instead of reading
 * resources.
 */
using Android.Content;
using Calcium.Messaging;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using _R = Lanrabex.Browser.Resource.String;


namespace Lanrabex.Browser
{
    public partial class AppResources : 
		 IMessageSubscriber<UICultureChangingMessage>

	{
		/// <summary>
		/// Every property below follows the same pattern: each read goes through the cached int
		/// lookup, so the first access after a cache clear reads Android resources and later
		/// accesses return the stored string.
		/// </summary>
		public static string Global_ProblemCommunicatingWithServer
		{
			get => GetString(_R.Global_ProblemCommunicatingWithServer);
		}

		public static string Purchase_OneDeviceOnly_ButtonText
		{
			get => GetString(_R.Purchase_OneDeviceOnly_ButtonText);
		}

		public static string Purchase_ThankYouForYourPurchase
		{
			get => GetString(_R.Purchase_ThankYouForYourPurchase);
		}

		public static string Permissions_Rationale_DeviceAdmin
		{
			get => GetString(_R.Permissions_Rationale_DeviceAdmin);
		}
		

		public static string RemoteApplicationView_Option_PreScanKeys
		{
			get => GetString(_R.RemoteApplicationView_Option_PreScanKeys);
		}

		public static string RemoteApplicationView_Option_PostScanKeys
		{
			get => GetString(_R.RemoteApplicationView_Option_PostScanKeys);
		}

		public static string RemoteApplicationView_Option_ScanKeysDescription
		{
			get => GetString(_R.RemoteApplicationView_Option_ScanKeysDescription);
		}

		public static string RemoteApplicationView_Option_PopulationMethod
		{
			get => GetString(_R.RemoteApplicationView_Option_PopulationMethod);
		}

		public static string Enum_PopulationMethod_None
		{
			get => GetString(_R.Enum_PopulationMethod_None);
		}
		
		public static string Enum_PopulationMethod_SetText
		{
			get => GetString(_R.Enum_PopulationMethod_SetText);
		}

		public static string Enum_PopulationMethod_EmulateKeyboard
		{
			get => GetString(_R.Enum_PopulationMethod_EmulateKeyboard);
		}

		public static string RemoteApplicationView_Option_TabsExceededAction
		{
			get => GetString(_R.RemoteApplicationView_Option_TabsExceededAction);
		}

		public static string Enum_TabsExceededAction_None
		{
			get => GetString(_R.Enum_TabsExceededAction_None);
		}

		public static string Enum_TabsExceededAction_OpenInCurrentTab
		{
			get => GetString(_R.Enum_TabsExceededAction_OpenInCurrentTab);
		}

		public static string Options_AddressBarMode_Title
		{
			get => GetString(_R.Options_AddressBarMode_Title);
		}
		
		public static string Enum_AddressBarMode_Normal
		{
			get => GetString(_R.Enum_AddressBarMode_Normal);
		}

		public static string Enum_AddressBarMode_ReadOnly
		{
			get => GetString(_R.Enum_AddressBarMode_ReadOnly);
		}

		public static string Enum_AddressBarMode_Hidden
		{
			get => GetString(_R.Enum_AddressBarMode_Hidden);
		}

		public static string Dialogs_EvaluationVersion_Caption
		{
			get => GetString(_R.Dialogs_EvaluationVersion_Caption);
		}
		
		public static string Dialogs_EvaluationVersion_Body
		{
			get => GetString(_R.Dialogs_EvaluationVersion_Body);
		}
			
		public static string JavaScriptEditor_SelectTemplate_Title
		{
			get => GetString(_R.JavaScriptEditor_SelectTemplate_Title);
		}	

		public static string JavaScriptTemplate_Blank
		{
			get => GetString(_R.JavaScriptTemplate_Blank);
		}

		public static string JavaScriptTemplate_BarcodeScan
		{
			get => GetString(_R.JavaScriptTemplate_BarcodeScan);
		}

		public static string JavaScriptTemplate_Speech
		{
			get => GetString(_R.JavaScriptTemplate_Speech);
		}

		public static string JavaScriptTemplate_Print
		{
			get => GetString(_R.JavaScriptTemplate_Print);
		}

		public static string JavaScriptTemplate_LoadExternalScript
		{
			get => GetString(_R.JavaScriptTemplate_LoadExternalScript);
		}
		
		public static string Enum_UrlRuleAction_Allow
		{
			get => GetString(_R.Enum_UrlRuleAction_Allow);
		}
		
		public static string Enum_UrlRuleAction_Deny
		{
			get => GetString(_R.Enum_UrlRuleAction_Deny);
		}
		
		public static string Enum_UserRole_None
		{
			get => GetString(_R.Enum_UserRole_None);
		}
		
		public static string Enum_UserRole_Administrator
		{
			get => GetString(_R.Enum_UserRole_Administrator);
		}

		public static string Enum_UserRole_User
		{
			get => GetString(_R.Enum_UserRole_User);
		}

		public static string Options_ResetDeviceConfigurationQuestion_Format1
		{
			get => GetString(_R.Options_ResetDeviceConfigurationQuestion_Format1);
		}

		public static string RemoteApplicationView_Option_UseWideViewPort
		{
			get => GetString(_R.RemoteApplicationView_Option_UseWideViewPort);
		}

		public static string RemoteApplicationView_Option_LoadWithOverviewMode
		{
			get => GetString(_R.RemoteApplicationView_Option_LoadWithOverviewMode);
		}

		public static string Dialog_ThisIsAnEnterpriseApp_Message
		{
			get => GetString(_R.Dialog_ThisIsAnEnterpriseApp_Message);
		}

		public static string Dialog_ThisIsAnEnterpriseApp_Title
		{
			get => GetString(_R.Dialog_ThisIsAnEnterpriseApp_Title);
		}

		public static string Dialog_CertificateInvalid_Title
		{
			get => GetString(_R.Dialog_CertificateInvalid_Title);
		}

		public static string Dialog_CertificateInvalid_Body
		{
			get => GetString(_R.Dialog_CertificateInvalid_Body);
		}
		
		public static string Options_SwipeForLaunchpadCoachMarkEnabled_Title
		{
			get => GetString(_R.Options_SwipeForLaunchpadCoachMarkEnabled_Title);
		}

		public static string Options_SettingSet_Caption
		{
			get => GetString(_R.Options_SettingSet_Caption);
		}
		
		public static string Options_SettingSet_Message_Format1
		{
			get => GetString(_R.Options_SettingSet_Message_Format1);
		}

		public static string Options_AppBarButtonMinimizedLocation
		{
			get => GetString(_R.Options_AppBarButtonMinimizedLocation);
		}

		public static string Enum_AppBarButtonMinimizedLocation_BottomRight
		{
			get => GetString(_R.Enum_AppBarButtonMinimizedLocation_BottomRight);
		}
		
		public static string Enum_AppBarButtonMinimizedLocation_BottomLeft
		{
			get => GetString(_R.Enum_AppBarButtonMinimizedLocation_BottomLeft);
		}

		public static string Option_OverrideVendorConfiguration_Title
		{
			get => GetString(_R.Option_OverrideVendorConfiguration_Title);
		}
		
		public static string Commands_RequestFeature_Text
		{
			get => GetString(_R.Commands_RequestFeature_Text);
		}

		public static string Commands_ReportIssue_Text
		{
			get => GetString(_R.Commands_ReportIssue_Text);
		}

		public static string Option_Device_BarcodeIntentFilter
		{
			get => GetString(_R.Option_Device_BarcodeIntentFilter);
		}

		public static string Option_Device_BarcodeIntentExtraDataString
		{
			get => GetString(_R.Option_Device_BarcodeIntentExtraDataString);
		}

		public static string Option_Device_BarcodeIntentExtraSymbology
		{
			get => GetString(_R.Option_Device_BarcodeIntentExtraSymbology);
		}

		public static string RemoteApplicationView_Option_NfcReceiveEnabled
		{
			get => GetString(_R.RemoteApplicationView_Option_NfcReceiveEnabled);
		}

		/// <summary>
		/// Name-based lookup: maps the resource name to its identifier through dictionary, then
		/// asks the current application context directly, bypassing stringCache, so every call
		/// reads the resources again.
		/// </summary>
		public static string GetString(string name)
		{
			// An unknown name yields null, the default for string, rather than throwing, so
			// callers must handle a null result.
			if (!dictionary.TryGetValue(name, out var identifier))
			{
				return default;
			}

			// The null-conditional operator also yields null when no application context is
			// available yet.
			return Android.App.Application.Context?.GetString(identifier);
		}

		/// <summary>
		/// Cached lookup used by every property above, keyed by resource ID.
		/// </summary>
		private static string GetString(int id)
		{
			// The fallback text is not stored, so once both the cache and a context exist, later
			// calls for the same ID read the real resource.
			if (stringCache is null || Android.App.Application.Context is null)
			{
				return "Placeholder";
			}

			// A hit returns the text stored for this ID since the cache was last cleared.
			if (stringCache.TryGetValue(id, out var text))
			{
				return text;
			}

			// The application context is captured into context on the first miss and reused on
			// every later miss, and hasContext records that the capture has happened.
			if (!hasContext)
			{
				context = Android.App.Application.Context;
				hasContext = true;
			}

			// On a miss the resource is read and stored under its ID. For example, the first read
			// of Enum_UserRole_User reads the resource and stores it, and the second read returns
			// it from the cache branch above.
			text = context.GetString(id);
			stringCache[id] = text;
			return text;
		}

		/// <summary>
		/// Runs on receipt of a UICultureChangingMessage and completes synchronously.
		/// </summary>
		Task IMessageSubscriber<UICultureChangingMessage>.ReceiveMessageAsync(UICultureChangingMessage message)
		{
			// Emptying the cache forces every property to read its resource again on next access.
			// Without this, text fetched before the culture change would keep being returned.
			stringCache.Clear();
			return Task.CompletedTask;
		}
	}
}
