/*
 * Builds the Google Analytics tracker configuration as a single XML string. The tracking ID is
 * spliced in from one of two stored values, chosen by the deployment's industrial flag. Every
 * other setting is fixed text. The class does not parse or check the XML; code reading
 * ConfigurationXml gets it exactly as assembled here.
 */
namespace Lanrabex.Browser.Analytics
{
	[System.Reflection.Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "stringencryption")]
	class AnalyticsConfiguration
	{
		/// <summary>
		/// The static initializer runs once, before the field is first used, so the Industrial flag
		/// is read only then; changing the flag later leaves the chosen tracking ID as it was. The
		/// opening is a regular literal with explicit \r\n breaks, while everything after the ID is
		/// a verbatim literal, so its line endings are whatever the source file uses. The settings
		/// left active send hits at once (dispatch period 0), over HTTPS, and only while connected,
		/// with IP addresses kept whole and lifetime monitoring off.
		/// </summary>
		internal static string ConfigurationXml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<!--More info at https://developers.google.com/analytics/devguides/collection/android/v2/parameters-->\r\n<analytics xmlns = \"http://googleanalyticssdk.codeplex.com/ns/easytracker\" >\r\n  <!--Replace placeholder ID with your tracking ID-->\r\n  <trackingId>" + (DeploymentConfiguration.Industrial ? EncryptedStrings.GoogleAnalytics.Industrial : EncryptedStrings.GoogleAnalytics.Consumer) + @"</trackingId>
  <!--Replace placeholder name with your app name.If you leave this empty your WMAppManifest.xml Title will be used-->
  <!--<appName>Test</appName>-->
  <!--Replace placeholder version with your app version.If you leave this empty your WMAppManifest.xml version will be used-->
  <!--<appVersion>1.0.0.0</appVersion>-->
  <!--Enable writing of debug information to debug window log, useful for troubleshooting your implementation.Default is false.-->
<!--  <debug>true</debug>-->
  <!--The dispatch period in seconds.Default is 0 (indicating to send logs immediately)-->
  <dispatchPeriod>0</dispatchPeriod>
  <!--The dispatch period in seconds. Values must be between 0.0 and 100.0 Default is 100.0-->
  <!--<sampleFrequency>100.0</sampleFrequency>-->
  <!--Tells Google Analytics to anonymize the information sent by the tracker objects by removing the last octet of the IP address prior to its storage. Note that this will slightly reduce the accuracy of geographic reporting. Default is false.-->
  <anonymizeIp>false</anonymizeIp>
  <!--Enable automatic exception tracking. Default is false.
		[QX]
		This is handled by a log event in App.xaml.cs -->
<!--  <reportUncaughtExceptions>true</reportUncaughtExceptions>-->
  <!--The amount of time (in seconds) your application can stay in the background before the session is ended. Negative value disables EasyTracker session management. Default is 30-->
  <!--<sessionTimeout>30</sessionTimeout>-->
  <!--Enable automatic app lifetime tracking (e.g. suspend/resume). Default is false.-->
<!--  <autoAppLifetimeTracking>true</autoAppLifetimeTracking>-->
  <!--Enable automatic app lifetime monitoring (e.g. suspend/resume). If true, all dispatched events will be sent on suspend and session timeout will be honored. true by default; must be true if autoAppLifetimeTracking is true.-->
  <autoAppLifetimeMonitoring>false</autoAppLifetimeMonitoring>
  <!--Enables automatic network connectivity monitoring and avoids sending logs while not connected. Default is true.-->
  <autoTrackNetworkConnectivity>true</autoTrackNetworkConnectivity>
  <!--Enable HTTPS instead of HTTP if true, causes all hits to be sent to the secure (SSL) Google Analytics endpoint. Default is false.-->
  <useSecure>true</useSecure>
</analytics>
";
	}
}
