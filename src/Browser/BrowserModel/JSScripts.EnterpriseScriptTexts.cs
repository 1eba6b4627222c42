/*
 * Keeps three JavaScript sources as verbatim C# strings, where each double quote inside a script
 * is written twice. The pagehost script builds the pageHost.ii bridge. Its getResult packs a
 * method key and up to seven arguments into JSON for pageHostInternal.GetResult, and its
 * registerEvent creates listener lists that publishNativeEvent_HSV12 raises. The airlock script
 * exposes the page-facing API as thin wrappers over that bridge and hsv12Private.makePromise, and
 * it registers its events at load, so pageHost.ii must already exist when it runs. The third
 * script adds global functions that translate their arguments and call the airlock API, so airlock
 * must be defined before it.
 */
using System;

namespace Lanrabex.Browser.BrowserModel
{
    internal partial class JSScripts
    {
        public static partial class Enterprise
        {
            /// <summary>
            /// Each synchronous wrapper passes a key shaped as namespace.method, such as
            /// 'device.getVolume', plus positional arguments to pageHost.ii.getResult. The key must
            /// match what the host dispatches, argument order matters, and a host failure surfaces
            /// as a thrown message. Wrappers for slow work return hsv12Private.makePromise with the
            /// same key style. Enum objects are only numbers sent over the bridge, so editing a
            /// value changes what the host receives. The log wrappers pass 2, 4, 8 or 16, matching
            /// LogLevel, and an offset of 1 so the recorded caller is the page function rather than
            /// the wrapper.
            /// </summary>
            private static readonly string airlock = @"/**
 * @file Provides a script interface for interacting with Airlock Browser
 * @version 1.4.0
 */

/**
 * The root namespace for Airlock Browser.
 * @namespace 
 */
var airlock = airlock || {};

/**
 * Use this function to determine when the airlock object is ready to
 * be called. The specified function is called immediately following
 * the window.onload event.
 * @param {string} js JavaScript that should be invoked when the airlock
 * object is ready to receive API calls.
 * @example
 * // The following lines can be placed in a script element
 * // in a page's head element.
 * airlock.onReady(""handleAirlockReady()"");
 * var filesDir;
 * function handleAirlockReady() {
 *	// Initialize the fileDir variable to the app's files directory.
 * 	filesDir = airlock.io.getAppFilesDirectory(); 
 * }
 */
airlock.onReady = airlock.onReady ||
	function(js) {
		/* Placeholder */
	};

/**
 * @callback airlock.EventListener Called when an airlock.Event is fired.
 * @param {object} args An event argument object containing values
 * pertaining to the particular event.
 */

/**
 * @typedef airlock.Event
 * @type {object}
 * @property {function(airlock.EventListener):undefined} addListener
 * Adds a listener for the event. listener is a function that a
 * @property {function(airlock.EventListener):undefined} removeListener
 * Removes a previously added listener.
 */

/**
 * Provides licensing, updates, versioning, and APIs for exiting the app.
 * @namespace 
 */
airlock.app = {};

/**
 * @typedef airlock.app.AppVersion
 * @property {string} name The version name. For example ""1.0"".
 * @property {number} code The version code which is incremented upon
 * each release. A previous version has a lower version code.
 */

/**
 * Gets the version of Airlock Browser.
 * @returns {airlock.app.AppVersion} The app version,
 * containing a version name and code.
 */
airlock.app.getVersion = function() {
	return pageHost.ii.getResult(""app.getVersion"");
};

/**
 * Get a value indicating whether the app has a valid
 * license installed.
 * @returns {boolean} True if licensed; false otherwise.
 */
airlock.app.isLicensed = function() {
	return pageHost.ii.getResult(""app.isLicensed"");
};

/**
 * Sends the user to the Android home screen while minimizing the browser.
 */
airlock.app.minimize = function () {
	pageHost.ii.getResult(""app.minimize"", open);
};

/**
 * Causes the app to exit, and the user to be returned to the home screen.
 * @param {boolean} [showNotification=true] If true, a notification is displayed
 * to the user prior to exit. This helps to prevent the user from assuming
 * the app crashed.
 */
airlock.app.exit = function (showNotification) {
	pageHost.ii.getResult(""app.exit"", showNotification);
};

/**
 * Causes the app to exit, and the specified app package to be launched if present
 * on the system.
 * @param {string} appPackageName The package name of an app that should
 * be launched after the app exits.
 * @param {boolean} [showNotification=true] If true, a notification is displayed
 * to the user prior to exit. This helps to prevent the user from assuming
 * the app crashed. Default is true.
 */
airlock.app.exitAndLaunchApp = function (appPackageName, showNotification) {
	pageHost.ii.getResult(""app.exitAndLaunchApp"", appPackageName, showNotification);
};

/**
 * Launches the app specified by its package name.
 * A valid package name might be, for example, 'com.google.android.apps.photos'.
 * To determine if a package is installed on the device
 * use the airlock.device.isPackageInstalled function.
 * @param {string} packageName The Android package name of the app to open.
 * @exception Occurs if the specified packageName cannot be found.
 * @example
 * // Launch Google Photos app
 * airlock.device.launchApp('com.google.android.apps.photos');
 */
airlock.app.launchApp = function (packageName) {
	pageHost.ii.getResult(""app.launchApp"", packageName);
};

/* Browsing */

/**
 * Allows modification of the user's web browsing experience.
 * @namespace 
 */
airlock.browsing = {};

/**
 * Enum for navigation error action.
 * @enum {number}
 * @readonly
 */
airlock.browsing.NavigationErrorAction = {
	/** Displays the error page. */
	REDIRECT_TO_ERROR_PAGE: 0,
	/** Prevents navigation to the page and does not display an error. */
	PREVENT_NAVIGATION: 1
};

/**
 * Gets the navigation error action associate with the URL, if specified.
 * If a URL is not specified, the navigation error action for the current
 * remote web application is returned. And, if that is not specified,
 * the browser's navigation error action setting is returned.
 * @param {string} [url] The URL of the page for which
 * to determine the navigation error action. Can be undefined.
 * @returns {airlock.browsing.NavigationErrorAction}
 * The error action that is employed when a navigation error occurs.
 */
airlock.browsing.getNavigationErrorAction = function (url) {
	return pageHost.ii.getResult(""browsing.getNavigationErrorAction"", url);
};

/**
 * Sets the navigation error action associate with the specified URL.
 * @param {airlock.browsing.NavigationErrorAction} [action]
 * The action to perform when a navigation error occurs.
 * @param {string} [url] The URL of the page for which
 * to determine the navigation error action. Can be undefined.
 * @example
 * // Prevent navigation from a page with a broken link.
 * airlock.browsing.setNavigationErrorAction(
 *		airlock.browsing.NavigationErrorAction.PREVENT_NAVIGATION,
 *		""http://www.example.com/PageWith404.html"");
 */
airlock.browsing.setNavigationErrorAction = function (action, url) {
	pageHost.ii.getResult(""browsing.setNavigationErrorAction"", action, url);
};

/**
 * Gets the text zoom level for the page, which is a positive floating point number,
 * where 1.0 is normal size. 2.0 is double the normal size. 
 * @returns {number} The text zoom level,
 * which is greater than 0; where 1.0 is normal size. 
 */
airlock.browsing.getTextZoomLevel = function () {
	return pageHost.ii.getResult(""browsing.getTextZoomLevel"");
};

/**
 * Sets the text zoom level for the page, which is a positive floating point number,
 * where 1.0 is normal size. 2.0 is double the normal size.
 * The specified value is clamped between 0.1 and 5.0.
 * @param {number} level The text zoom level,
 * which is greater than 0; where 1.0 is normal size.
 */
airlock.browsing.setTextZoomLevel = function (level) {
	pageHost.ii.getResult(""browsing.setTextZoomLevel"", level);
};

/* Device */

/**
 * Provides functions for interacting with the device at the OS level.
 * @namespace
 */
airlock.device = {};

/**
 * Obtains the screen brightness, which is a float value
 * between 0 and 1.
 * @returns {float} brightness between 0 and 1.
 */
airlock.device.getBrightness = function () {
	return pageHost.ii.getResult(""device.getBrightness"");
};

/**
 * Sets the screen brightness to a value between 0 and 1.
 * The specified value is clamped between 0.1 and 1
 * to prevent the device being unusable.
 * @param {number} brightness A value between 0 and 1.
 */
airlock.device.setBrightness = function (brightness) {
	pageHost.ii.getResult(""device.setBrightness"", brightness);
};

/**
 * Enum RingerMode
 * @enum {number}
 * @readonly
 */
airlock.device.RingerMode = {
	/** Ringer mode that may be audible and may vibrate.
	 * It will be audible if the volume before changing out of this mode was audible.
	 * It will vibrate if the vibrate setting is on.
	 */
	NORMAL: 2,
	/** Ringer mode that will be silent and will not vibrate.
	 * (This overrides the vibrate setting.)
	 */
	SILENT: 0,
	/** Ringer mode that will be silent and will vibrate.
	 * (This will cause the phone ringer to always vibrate,
	 * but the notification vibrate to only vibrate if set.)
	 */
	VIBRATE: 1
};

/**
 * Gets the ringer mode of the device.
 * Ringer mode determines how the phone behaves when a call
 * is incoming. Ringer mode may be 2 (normal), 0 (silent), or 1 (vibrate).
 * @returns {airlock.device.RingerMode} 2 (normal), 0 (silent), or 1 (vibrate)
 */
airlock.device.getRingerMode = function () {
	return pageHost.ii.getResult(""device.getRingerMode"");
};

/**
 * Sets the ringer mode of the device.
 * Ringer mode determines how the phone behaves when a call
 * is incoming. Ringer mode may be 2 (normal), 0 (silent), or 1 (vibrate).
 * @param {airlock.device.RingerMode} mode Allowed values are
 * 2 (normal), 0 (silent), or 1 (vibrate)
 * @example
 * // Set the ringer mode to vibrate.
 * airlock.device.setRingerMode(airlock.device.RingerMode.VIBRATE);
 */
airlock.device.setRingerMode = function (mode) {
	pageHost.ii.getResult(""device.setRingerMode"", mode);
};

/**
 * Enum StreamType
 * @enum {number}
 * @readonly
 */
airlock.device.StreamType = {
	/** Suggests using the default stream type.
	 * This may not be used in all places a stream type is needed. */
	NOTIFICATION_DEFAULT: -1,
	/** Used to identify the volume of audio streams for phone calls. */
	VOICE_CALL: 0,
	/** Used to identify the volume of audio streams for system sounds. */
	SYSTEM: 1,
	/** Used to identify the volume of audio streams for the phone ring. */
	RING: 2,
	/** Used to identify the volume of audio streams for music playback. */
	MUSIC: 3,
	/** Used to identify the volume of audio streams for alarms. */
	ALARM: 4,
	/** Used to identify the volume of audio streams for notifications. */
	NOTIFICATION: 5,
	/** Used to identify the volume of audio streams for DTMF Tones.
	 * Dual-tone multi-frequency (DTMF) tones are used by automated
	 * dial-in systems such as voicemail or where prompts are used to navigate. */
	DTMF: 8
};

/**
 * Gets a value between 0 and the maximum volume, which can be
 * retrieved using the getMaxVolume function.
 * @param {airlock.device.StreamType} streamType
 * Indicates the source of the volume.
 * @returns {number} A number between zero and getMaxVolume()
 * @see {@link airlock.device.getMaxVolume}
 * @example
 * // Gets the music stream volume.
 * var value = airlock.device.getVolume(airlock.device.StreamType.MUSIC);
 */
airlock.device.getVolume = function (streamType) {
	return pageHost.ii.getResult(""device.getVolume"", streamType);
};

/**
 * Sets a value between 0 and the maximum volume, which can be
 * retrieved using the getMaxVolume function.
 * @param {airlock.device.StreamType} streamType
 * Indicates the source of the volume.
 * @param {number} volume A value between 0 and the maximum volume,
 * which can be retrieved using the getMaxVolume function.
 * @example
 * // Get the maximum music volume.
 * var maxVolume = airlock.device.getMaxVolume(airlock.device.StreamType.MUSIC);
 * // Set the music stream to maximum volume.
 * airlock.device.setVolume(airlock.device.StreamType.MUSIC, value);
 */
airlock.device.setVolume = function (streamType, volume) {
	pageHost.ii.getResult(""device.setVolume"", streamType, volume);
};

/**
 * Gets the highest volume value that can be applied using
 * the setVolume() function.
 * @see {@link airlock.device.setVolume}
 * @param {airlock.device.StreamType} streamType
 * Indicates the source of the volume.
 * @returns {number} The maximum volume.
 * @example
 * // Get the maximum music volume.
 * var maxVolume = airlock.device.getMaxVolume(airlock.device.StreamType.MUSIC);
 */
airlock.device.getMaxVolume = function (streamType) {
	return pageHost.ii.getResult(""device.getMaxVolume"", streamType);
};

/**
 * Plays a tone for the specified duration and at the specified frequency.
 * @param {number} [durationMS] The duration in milliseconds. If not specified
 * a default value is used. This default value is determined by the application settings.
 * @param {number} [toneFrequency] The frequency of the tone played in Hz. If not specified
 * a default value is used. This default value is determined by the application settings.
 */
airlock.device.beep = function (durationMS, toneFrequency) {
	pageHost.ii.getResult(""device.beep"", durationMS, toneFrequency);
};

/**
 * Plays a tone at the specified frequency, followed by silence.
 * This is repeated for the specified play count.
 * @param {number} soundMS The duration of the tone for each repetition. Must be greater than 0. 
 * @param {number} silenceMS The duration of silence following the tone for each repetition.
 * Must be greater than or equal to 0.
 * @param {number} playCount The number of times to play the tone followed by silence.
 * Must be greater than 0.
 * @param {number} toneFrequency The audible frequency of the sound. Must be greater than 0.
 */
airlock.device.soundToneFollowedBySilence = function (soundMS, silenceMS, playCount, toneFrequency) {
	pageHost.ii.getResult(""device.soundToneFollowedBySilence"", soundMS, silenceMS, playCount, toneFrequency);
};

/**
 * Causes the device to vibrate for the specified duration.  
 * @param {number} [vibrateMS] The duration for which to vibrate,
 * in milliseconds. If not specified, a value of 100 MS is used.
 * @param {number} [intervalMS=0] The pause time in milliseconds between repetitions.
 * @param {number} [count] The number of times to vibrate then pause.
 */
airlock.device.vibrate = function (vibrateMS, intervalMS, count) {
	pageHost.ii.getResult(""device.vibrate"", vibrateMS, intervalMS, count);
};

/**
 * Gets the length of time in milliseconds following user inactivity
 * where the OS deems the user to be inactive, and locks the screen.
 * @returns {number} The length of time in milliseconds.
 */
airlock.device.getScreenTimeoutMS = function () {
	return pageHost.ii.getResult(""device.getScreenTimeoutMS"");
};

/**
 * Sets the length of time in milliseconds following user inactivity
 * where the OS deems the user to be inactive, and locks the screen.
 * @param {number} timeoutMS The length of time in milliseconds.
 */
airlock.device.setScreenTimeoutMS = function (timeoutMS) {
	pageHost.ii.getResult(""device.setScreenTimeoutMS"", timeoutMS);
};

/**
 * @typedef airlock.device.DisplayInfo
 * @property {number} widthPixels Width of the screen in pixels.
 * @property {number} heightPixels Height of the screen in pixels.
 * @property {number} density The logical density of the display.
 * @property {number} scaledDensity A scaling factor for fonts on the display.
 * @property {number} widthDpi The physical pixels per inch of the screen in the X dimension.
 * @property {number} heightDpi The physical pixels per inch of the screen in the Y dimension.
 * @property {number} densityDpi The screen density expressed as dots per inch.
 */

/**
 * @typedef airlock.device.SystemInfo
 * @property {string} manufacturer The manufacturer of the device.
 * @property {string} brand The brand of the device.
 * @property {string} model The model of the device.
 * @property {string} board The name of the underlying board, like 'goldfish'.
 * @property {string} hardware The name of the hardware
 *		(from the kernel command line or /proc).
 * @property {string} serial A hardware serial, if available.
 * @property {string} deviceId A unique identifier for the device.
 *		This value may change with a factory reset.
 * @property {string} apiLevel The Android build level (the SdkInt).
 * @property {string} sdk The Android build name. For example 'kitkat'.
 * @property {string} buildId Either a changelist number or a number like ""M4-rc20""
 * @property {string} buildTime A long value that is a Unix epoch timestamp
 *		(in milliseconds) indicating when the device's ROM was built
 * @property {string} buildVersion The OS's user-visible version string.
 *		E.g., ""1.0"" or ""3.4b5"".
 * @property {airlock.device.DisplayInfo} displayInfo Indicates the properties of the device display.
 */


/**
 * Gets a SystemInfo object containing various OS properties.
 * @returns {airlock.device.SystemInfo} Containing various OS properties.
 */
airlock.device.getSystemInfo = function () {
	return pageHost.ii.getResult(""device.getSystemInfo"");
};

/**
 * Gets a value indicating whether the specified package
 * exists on the system.
 * @param {string} packageName The package name.
 * For example, 'com.google.android.apps.photos'.
 * @returns {boolean}
 * True if the package is installed on the system; false otherwise.
 * @example
 * var installed = airlock.device.isPackageInstalled('com.google.android.apps.photos');
 * alert(installed ? ""Installed"" : ""Not Installed"");
 */
airlock.device.isPackageInstalled = function (packageName) {
	return pageHost.ii.getResult(""device.isPackageInstalled"", packageName);
};

/**
 * Gets a value indicating whether the display is currently locked.
 * The function requires device administration privileges be assigned to the app.
 * You can do this via the Enterprise Administration screen within Airlock Browser.
 * @see {@link https://developer.android.com/guide/topics/admin/device-admin}
 * @exception {Exception} Occurs if Airlock Browser has not been
 * assigned device administration privileges.
 * @returns {Boolean} true if the screen is locked; false otherwise.
 */
airlock.device.isScreenLocked = function () {
	return pageHost.ii.getResult(""device.isScreenLocked"");
};

/**
 * Engages the devices screen lock.
 * The function requires device administration privileges be assigned to the app.
 * You can do this via the Enterprise Administration screen within Airlock Browser.
 * @see {@link https://developer.android.com/guide/topics/admin/device-admin}
 * @exception {Exception} Occurs if Airlock Browser has not been
 * assigned device administration privileges.
 */
airlock.device.lockScreen = function () {
	pageHost.ii.getResult(""device.lockScreen"");
};

/**
 * Disengages the devices screen lock.
 * The function requires device administration privileges be assigned to the app.
 * You can do this via the Enterprise Administration screen within Airlock Browser.
 * @see {@link https://developer.android.com/guide/topics/admin/device-admin}
 * @exception {Exception} Occurs if Airlock Browser
 * has not been assigned device administration privileges.
 */
airlock.device.unlockScreen = function () {
	pageHost.ii.getResult(""device.unlockScreen"");
};

/**
 * Enum PowerSource 
 * @enum {number}
 * @readonly
 */
airlock.device.PowerSource = {
	/** A battery power source. */
	BATTERY: 0,
	/** An external power supply such as mains power. */
	EXTERNAL: 1
};

/**
 * Enum BatteryState
 * @enum {number}
 * @readonly
 */
airlock.device.BatteryState = {
	/** The battery state is unknown. */
	UNKNOWN: 0,
	/** Indicates the unit is charging. */
	CHARGING: 1,
	/** Indicates the battery is running down. */
	DISCHARGING: 2,
	/** Battery is fully charged. */
	FULL: 4,
	/** Battery is not charging. */
	NOT_CHARGING: 8
};

/**
 * @typedef airlock.device.PowerInfo
 * @property {airlock.device.PowerSource} powerSource 0 is battery, 1 is external (mains power)
 * @property {number} remainingBatteryMinutes
 * An estimate of the number of minutes of remaining battery charge.
 * @property {number} remainingBatteryPercent
 * A value between 0 and 100 indicating the battery charge remaining.
 * Note that this value may not be indicative of the time until
 * the device runs out of charge, as the device may be connected
 * to mains power and charging. See the batteryState value.
 * @property {airlock.device.BatteryState} batteryState
 * Indicates the charging state of battery.
 */

/**
 * Gets an object representing the device's power source and charging state.
 * @returns {airlock.device.PowerInfo} With fields representing the device's power source and charge level.
 * @example
 * var powerInfo = airlock.device.getPower();
 * // Test for external power source.
 * if (powerInfo.powerSource === airlock.device.PowerSource.EXTERNAL) {
 *		// Perform power intensive task.
 * }
 */
airlock.device.getPower = function () {
	return pageHost.ii.getResult(""device.getPower"");
};

/**
 * onPowerChanged Event. Is raised when the devices power source is changed;
 * the device is plugged-in to mains power for example.
 * It is also raised when the battery level changes.
 * To subscribe to the event use:
 *		airlock.device.onPowerChanged.addListener(function (powerInfo) {})
 * To unsubscribe to the event use:
 *		airlock.device.onPowerChanged.removeListener(afunctionReference)
 * @event
 * @type {airlock.device.PowerInfo}
 * @example
 * // Subscribe to event
 * airlock.device.onPowerChanged.addListener(handlePowerChanged);
 *
 * function handlePowerChanged(args) {
 *		if (args.powerSource === airlock.device.PowerSource.BATTERY) {
 *			// Using battery. Display remaining battery percentage.
 *			alert(args.remainingBatteryPercent)
 *		}
 * }
 *
 * // Unsubscribe
 * airlock.device.onPowerChanged.removeListener(handlePowerChanged);
 */
airlock.device.onPowerChanged = airlock.device.onPowerChanged
	|| pageHost.ii.registerEvent(""device.onPowerChanged"");

/**
 * Enum ButtonState
 * @enum {number}
 * @readonly
 */
airlock.device.ButtonState = {
	/** This state occurs when a finger is pressed down on a button; before UP. */
	DOWN: 0,
	/** This state occurs when a finger is lifted off of a button; after DOWN. */
	UP: 1
};

/**
 * @typedef airlock.device.ButtonPressArgs
 * @property {string} buttonId The unique ID of the button. E.g., ""1""
 * @property {airlock.device.ButtonState} state The pressed state of the button.
 * @property {boolean} handled This must be set to true to prevent the default
 * button actions from being performed.
 */

/**
 * onButtonPress Event. Is raised on supported devices
 * when a custom hardware button is pressed.
 * To subscribe to the event use:
 *		airlock.device.onButtonPress.addListener(function (args) {})
 * To unsubscribe to the event use:
 *		airlock.device.onButtonPress.removeListener(afunctionReference)
 * @event
 * @type {airlock.device.ButtonPressedEventArgs}
 * @example
 * // Subscribe to event
 * airlock.device.onButtonPress.addListener(handleHardwareButtonPress);
 *
 * function handleButtonPress(args) {
 *		if (args.State === ButtonState.UP && args.buttonId === ""1"") {
 *			args.handled = true;
 *			alert(""Button 1 pressed."");
 *		}
 * }
 *
 * // Unsubscribe
 * airlock.device.onButtonPress.removeListener(handleHardwareButtonPress);
 */
airlock.device.onButtonPress = airlock.device.onButtonPress
	|| pageHost.ii.registerEvent(""device.onButtonPress"");

/**
 * Enum KeyState
 * @enum {number}
 * @readonly
 */
airlock.device.KeyState = {
	/** This state occurs when a finger is pressed down on a key; before UP. */
	DOWN: 0,
	/** This state occurs when a finger is lifted off of a key; after DOWN. */
	UP: 1
};

/**
 * @typedef airlock.device.KeyPressEventArgs
 * @property {string} keyId The unique ID of the key. E.g., ""MENU""
 * @property {airlock.device.KeyState} state The pressed state of the key.
 * @property {boolean} handled This must be set to true to prevent the default
 * key actions from being performed.
 */

/**
 * onKeyPress Event. Is raised on supported devices
 * when a custom hardware key is pressed.
 * To subscribe to the event use:
 *		airlock.device.onKeyPress.addListener(function (args) {})
 * To unsubscribe to the event use:
 *		airlock.device.onKeyPress.removeListener(afunctionReference)
 * @event
 * @type {airlock.device.KeyPressedEventArgs}
 * @example
 * // Subscribe to event
 * airlock.device.onKeyPress.addListener(handleKeyPress);
 *
 * function handleKeyPress(args) {
 *		if (args.State === KeyState.UP && args.keyId === ""1"") {
 *			args.handled = true;
 *			alert(""Key 1 pressed."");
 *		}
 * }
 *
 * // Unsubscribe
 * airlock.device.onKeyPress.removeListener(handleHardwareKeyPress);
 */
airlock.device.onKeyPress = airlock.device.onKeyPress
	|| pageHost.ii.registerEvent(""device.onKeyPress"");

/* IO */

/**
 * Provides APIs for reading and writing files.
 * @namespace 
 */
airlock.io = {};

/**
 * Copies the file at the specified sourcePath to the destinationPath.
 * Returns a Promise that when resolved indicates that the file has finished
 * copying. If the Promise is rejected, an error is returned.
 * @param {string} sourcePath The path to the file that is to be copied.
 * @param {string} destinationPath The location of where to copy the file to.
 * @param {boolean} [overwriteIfExists] If this function is called
 * and the destination file already exists, and error is raised.
 * However, if you specify overwriteExists as true, that an exception is not
 * raised and the destination file is replaced with the source file.
 * @returns {Promise} Indicating completion or failure of the copy operation.
 * An error is produced by the Promise if an IO Exception is raised.
 * @example
 * airlock.io.copyFile(sourcePath, destinationPath)
 *		.then(function () {
 *			alert(`File copied to: ${destinationPath}`);
 *		}).catch(function (error) {
 *			alert(`Error ${error}`);
 *		});
 */
airlock.io.copyFile = function (sourcePath, destinationPath, overwriteIfExists) {
	return hsv12Private.makePromise(""io.copyFile"", sourcePath, destinationPath, overwriteIfExists);
};

/**
 * Moves the file at the specified sourcePath to the destinationPath.
 * Returns a Promise that when resolved indicates that the file has finished
 * being moved. If the Promise is rejected, an error is returned.
 * @param {string} sourcePath The path to the file that is to be move from.
 * @param {string} destinationPath The location of where to move the file to.
 * @returns {Promise} Indicating completion or failure of the move operation.
 * An error is produced by the Promise if an IO Exception is thrown.
 * @see {@link https://docs.microsoft.com/en-us/dotnet/api/system.io.file.move}
 * @example
 * airlock.io.moveFile(sourcePath, destinationPath)
 *	.then(function () {
 *		alert(`File moved to: ${destinationPath}`);
 *	}).catch(function (error) {
 *		alert(`Error ${error}`);
 *	});
 */
airlock.io.moveFile = function (sourcePath, destinationPath) {
	return hsv12Private.makePromise(""io.moveFile"", sourcePath, destinationPath);
};

/**
 * Deletes a file at the specified location.
 * Returns a promise indicating success or failure of the operation.
 * @param {string} path The location of the file to be deleted.
 * @returns {Promise} If the promise is rejected it indicates the delete was unsuccessful.
 * @example
 * airlock.io.deleteFile(filePath)
 *	.then(function () {
 *		alert(`File deleted.`);
 *	}).catch(function (error) {
 *		alert(`Error ${error}`);
 *	});
 */
airlock.io.deleteFile = function (path) {
	return hsv12Private.makePromise(""io.deleteFile"", path);
};

/**
 * Returns a Promise indicating if the file at the specified location, exists.
 * @param {string} path The path to the file. Cannot be null.
 * @returns {Promise<boolean>} True if the file exists; false otherwise.
 * @example
 * airlock.io.fileExists(filePath)
 *	.then(function (fileExists) {
 *		alert(`File exists: ${fileExists}`);
 *	}).catch(function (error) {
 *		alert(`Error: ${error}`);
 *	});
 */
airlock.io.fileExists = function (path) {
	return hsv12Private.makePromise(""io.fileExists"", path);
};

/**
 * Returns a Promise indicating if the directory at the specified location, exists.
 * @param {string} path The path to the directory. Cannot be null.
 * @returns {Promise<boolean>} True if the file exists; false otherwise.
 * @example
 * airlock.io.directoryExists(directoryPath)
 *	.then(function (exists) {
 *		alert(`Directory exists: ${exists}`);
 *	}).catch(function (error) {
 *		alert(`Error: ${error}`);
 *	});
 */
airlock.io.directoryExists = function (path) {
	return hsv12Private.makePromise(""io.directoryExists"", path);
};

/**
 * Enum FileMode
 * @enum {Number}
 * @readonly
 * @see {@link https://docs.microsoft.com/en-us/dotnet/api/system.io.filemode}
 */
airlock.io.FileMode = {
	/* Specifies that the operating system should create a new file.
	 * If the file already exists, an IOException exception is thrown. */
	CREATE_NEW: 1,
	/**
	 * Specifies that the operating system should create a new file.
	 * If the file already exists, it will be overwritten.
	 * This requires Write permission.
	 * FileMode.Create is equivalent to requesting that if the file does not exist,
	 * use CreateNew; otherwise, use Truncate. If the file already exists
	 * but is a hidden file, an UnauthorizedAccessException exception is thrown.
	 */
	CREATE: 2,
	/**
	 * Specifies that the operating system should open an existing file.
	 * A FileNotFoundException exception is thrown if the file does not exist.
	 */
	OPEN: 3,
	/**
	 * Specifies that the operating system should open a file if it exists;
	 * otherwise, a new file should be created.
	 */
	OPEN_OR_CREATE: 4,
	/**
	 * Specifies that the operating system should open an existing file.
	 * When the file is opened, it should be truncated so that its size is zero bytes.
	 * This requires Write permission. Attempting to read from a file opened
	 * with FileMode.Truncate causes an ArgumentException exception.
	 */
	TRUNCATE: 5,
	/**
	 * Opens the file if it exists and seeks to the end of the file,
	 * or creates a new file. This requires Append permission.
	 * FileMode.Append can be used only in conjunction with FileAccess.Write.
	 * Trying to seek to a position before the end of the file
	 * throws an IOException exception, and any attempt
	 * to read fails and throws a NotSupportedException exception.
	 */
	APPEND: 6
};

/**
 * Use this function to open or create a file.
 * It returns a handle (file identifier) to the file, via a Promise.
 * Once the handle is obtained, the file can be written to
 * or read from using the identifier (depending on the specified fileMode).
 * @param {string} path The path to the file.
 * @param {airlock.io.FileMode} fileMode The file mode, which determines
 * what can be done with the file and whether the file
 * should be opened, created or so forth.
 * @returns {Promise<number>} A promise that resolves to a file identifier.
 * @example
 * var file1Handle;
 *
 * airlock.io.openFile(filePath, airlock.io.FileMode.OPEN_OR_CREATE)
 *		.then(function (fileHandle) {
 *			file1Handle = fileHandle;
 *			alert(`Successfully opened ${filePath}`);
 *		}).catch(function (error) {
 *			alert(`Error ${error}`);
 *		});
 */
airlock.io.openFile = function (path, fileMode) {
	return hsv12Private.makePromise(""io.openFile"", path, fileMode);
};

/**
 * Closes the file stream that is presently open for the file.
 * Upon closing a file, its handle becomes invalid.
 * @param {number} handle A file identifier for the file
 * that was previously returned from openFile.
 * @returns {Promise} A promise that when resolved confirms
 * that the file has been closed.
 * @example
 * airlock.io.closeFile(file1Handle)
 *		.then(function () {
 *			alert(`File closed.`);
 *		}).catch(function (error) {
 *			alert(`Error ${error}`);
 *		});
 */
airlock.io.closeFile = function (handle) {
	return hsv12Private.makePromise(""io.closeFile"", handle);
};

/**
 * Creates a directory at the specified path.
 * Note that, this function has no effect, and does not raise an error,
 * if the directory already exists.
 * @param {string} path The path to the directory to be created.
 * @returns {Promise} When resolved the promise confirms
 * that the directory has been created.
 * @example
 * airlock.io.createDirectory(newDir)
 *		.then(function () {
 *			alert(`Created directory ${newDir}`);
 *		}).catch(function (error) {
 *			alert(`Error ${error}`);
 *		});
 */
airlock.io.createDirectory = function (path) {
	return hsv12Private.makePromise(""io.createDirectory"", path);
};

/**
 * Deletes the directory at the specified location.
 * A promise is returned indicating success or failure of the operation.
 * @param {string} path The file system path to the directory that is to be deleted.
 * @param {boolean} [recursive=false] If true, then the directory and its contents are deleted.
 * If false, and the directory is not empty, an IOException is raised.
 * @returns {Promise} When resolved the promise confirms
 * that the directory has been deleted.
 * @example
 * airlock.io.deleteDirectory(newDir, recursive)
 *		.then(function () {
 *			alert(`Deleted directory ${newDir}`);
 *		}).catch(function (error) {
 *			alert(`Error ${error}`);
 *		});
 */
airlock.io.deleteDirectory = function (path, recursive) {
	return hsv12Private.makePromise(""io.deleteDirectory"", path, recursive);
};

/**
 * Returns a list of file names (including their paths) via a Promise.
 * @param {string} directoryPath The path of the directory to look in.
 * @param {string} [searchPattern] The search pattern to match against the names of files.
 * This parameter can contain a combination of valid literal path and wildcard (* and ?) characters,
 * but it does not support regular expressions.
 * @param {boolean} [recursive] If true, files in nested directories are also returned.
 * @returns {Promise<Array.<string>>} The names of the files identified as matching the query.
 * @example
 * airlock.io.getFiles(directoryPath, ""*.*"", true)
 *		.then(function (result) {
 *			alert(`${directoryPath} contains: ${result.join(""\n"")}`);
 *		}).catch(function (error) {
 *			alert(`Error ${error}`);
 *		});
 */
airlock.io.getFiles = function (directoryPath, searchPattern, recursive) {
	return hsv12Private.makePromise(""io.getFiles"", directoryPath, searchPattern, recursive);
};

/**
 * Returns a list of directory names (including their paths) via a Promise.
 * @param {string} directoryPath The path of the directory to look in.
 * @param {string} [searchPattern] The search pattern to match against the names of directories.
 * This parameter can contain a combination of valid literal path and wildcard (* and ?) characters,
 * but it does not support regular expressions.
 * @param {boolean} [recursive] If true, directories in nested directories are also returned.
 * @returns {Promise<Array.<string>>} The names of the files identified as matching the query.
 * @example
 * airlock.io.getDirectories(outputDir, ""*.*"", true)
 *		.then(function (result) {
 *			alert(`${outputDir} contains: ${result.join(""\n"")}`);
 *		}).catch(function (error) {
 *			alert(`Error ${error}`);
 *		});
 */
airlock.io.getDirectories = function (directoryPath, searchPattern, recursive) {
	return hsv12Private.makePromise(""io.getDirectories"", directoryPath, searchPattern, recursive);
};

/**
 * @typedef airlock.io.FileInfo
 * @property {string} directory The path to the file's directory.
 * @property {Number} sizeBytes  The size of the file in bytes.
 * @property {Date} modifiedTime The date and time that the file was last modified in universal time.
 * @property {Date} modifiedTimeUtc The date and time that the file was last modified in universal time.
 * @property {Date} creationTime The date and time that the file was created.
 * @property {Date} creationTimeUtc The date and time that the file was created in universal time.
 * @property {Date} accessedTime The date and time that the file was last accessed.
 * @property {Date} accessedTimeUtc The date and time that the file was last accessed in universal time.
 */

/**
 * Retrieves the information pertaining to the file at the specified location.
 * @param {string} path The path to the file.
 * @returns {airlock.io.FileInfo} The promise resolves a FileInfo object
 * that contains the directory, size, modified/created/accessed times.
 * @example
 * airlock.io.getFileInfo(sourcePath)
 *		.then(function (result) {
 *			alert(result.sizeBytes);
 *		}).catch(function (error) {
 *			alert(`Error ${error}`);
 *		});
 */
airlock.io.getFileInfo = function (path) {
	return hsv12Private.makePromise(""io.getFileInfo"", path);
};

/**
 * Reads the contents of a file as text.
 * @param {number} handle The file identifier.
 * @param {number} length The length (in bytes) of the file to read.
 * @param {number} [offset] The offset within the file to start reading.
 * If not specified, the current file offset is used.
 * @returns {Promise<string>} A promise that resolves a string of text
 * read from the file.
 * @example
 * var fileLength = airlock.io.getFileSizeBytes(file1Handle);
 *
 * airlock.io.readText(file1Handle, fileLength, 0)
 * 	.then(function (text) {
 * 		alert(text);
 * 	}).catch(function (error) {
 * 		alert(`Error ${error}`);
 * 	});
 */
airlock.io.readText = function (handle, length, offset) {
	return hsv12Private.makePromise(""io.readText"", handle, length, offset);
};

/**
 * Reads the contents of a file as bytes and returns them as a base64 string.
 * @param {number} handle The file identifier.
 * @param {number} length The length (in bytes) of the file to read.
 * @param {number} [offset] The offset within the file to start reading.
 * If not specified, the current file offset is used.
 * @returns {Promise<string>} A promise that resolves
 * a base64 string read from the file.
 * @example
 * var fileLength = airlock.io.getFileSizeBytes(binaryFile1Handle);
 * 
 * airlock.io.readBase64(binaryFile1Handle, fileLength, 0)
 * 	.then(function (base64) {
 * 		var text = atob(base64);
 * 		alert(text);
 * 	}).catch(function (error) {
 * 		alert(`Error ${error}`);
 * 	});
 */
airlock.io.readBase64 = function (handle, length, offset) {
	return hsv12Private.makePromise(""io.readBase64"", handle, length, offset);
};

/**
 * Reads the entire contents of a file as text.
 * @param {string} filePath The path to the file.
 * @returns {Promise<string>} A promise that resolves a string
 * that is the contents of the file.
 * @exception A sharing violation exception is thrown
 * if you have an open file handle for the file when using this API.
 * @example
 * airlock.io.readAllText(filePath)
 *	.then(function (text) {
 *		alert(`${text}`);
 *	}).catch(function (error) {
 *		alert(`Error: ${error}`);
 *	});
 */
airlock.io.readAllText = function (filePath) {
	return hsv12Private.makePromise(""io.readAllText"", filePath);
};

/**
 * Reads a line of text from a file.
 * @param {number} handle The file identifier.
 * @returns {Promise<string>} A promise that resolves
 * a line of text that was read from the file.
 * @example
 * airlock.io.readLine(file1Handle)
 * 	.then(function (text) {
 * 		alert(`${text}`);
 * 	}).catch(function (error) {
 * 		alert(`Error: ${error}`);
 * 	});
 */
airlock.io.readLine = function (handle) {
	return hsv12Private.makePromise(""io.readLine"", handle);
};

/**
 * Writes the specified text to a file
 * with the specified handle (file identifier)
 * at the file's current offset.
 * @param {number} handle The file identifier.
 * @param {string} text The text to write to the file.
 * @returns {Promise} A promise that when resolved
 * indicates success of the operation.
 * @exception Occurs if text is undefined.
 * @example
 * airlock.io.writeText(file1Handle, ""These pretzels are making me thirsty."")
 * 	.then(function () {
 * 		alert(textElement, ""Done"");
 * 	}).catch(function (error) {
 * 		alert(textElement, `Error ${error}`);
 * 	});
 */
airlock.io.writeText = function (handle, text) {
	return hsv12Private.makePromise(""io.writeText"", handle, text);
};

/**
 * Writes the specified base64 string to a file
 * with the specified handle (file identifier)
 * at the file's current offset.
 * @param {number} handle The file identifier.
 * @param {string} base64String The base64 text to write to the file.
 * @returns {Promise} A promise that when resolved
 * indicates success of the operation.
 * @example
 * var textToWrite = ""That rug really tied the room together."";
 * 
 * var base64 = btoa(textToWrite);
 *
 * airlock.io.writeBase64(binaryFile1Handle, base64)
 * 	.then(function () {
 * 		alert(""Done"");
 * 	}).catch(function (error) {
 * 		alert(`Error ${error}`);
 * 	});
 */
airlock.io.writeBase64 = function (handle, base64String) {
	return hsv12Private.makePromise(""io.writeBase64"", handle, base64String);
};

/**
 * Seeks to a location (byte offset) within a file.
 * After which, when a read or write operation is undertaken
 * it will occur at the location specified by the offset parameter.
 * @param {number} handle The file identifier.
 * @param {number} offset The offset in bytes to move to.
 * @example
 * let position = 1024; // 1024 bytes past the start of the file.
 * airlock.io.seek(file1Handle, position);
 */
airlock.io.seek = function (handle, offset) {
	pageHost.ii.getResult(""io.seek"", handle, offset);
};

/**
 * Gets the current location (byte offset) within a file.
 * When a read or write operation is undertaken
 * it will occur at the location specified by the offset parameter.
 * @param {number} handle The file identifier.
 * @returns {number} The current offset in bytes.
 */
airlock.io.getFileOffset = function (handle) {
	return pageHost.ii.getResult(""io.getFileOffset"", handle);
};

/**
 * Gets the size of a file in bytes.
 * @param {number} handle The file identifier.
 * @returns {number} The size of the file in bytes.
 */
airlock.io.getFileSizeBytes = function (handle) {
	return pageHost.ii.getResult(""io.getFileSizeBytes"", handle);
};

/**
 * Updates the last modified timestamp of a file to the current time.
 * If the file does not exist, it is created.
 * @exception Occurs if an IO exception is raised internally.
 * @param {string} filePath The file path.
 */
airlock.io.touch = function (filePath) {
	pageHost.ii.getResult(""io.touch"", filePath);
};

/**
 * Gets Airlock Browser's files directory.
 * This is typically located at /data/data/com.lanrabex.ibrowser/files
 * @returns {string} The path to the application's files directory.
 */
airlock.io.getAppFilesDirectory = function () {
	return pageHost.ii.getResult(""io.getAppFilesDirectory"");
};

/**
 * Gets the path to the shared directory on the device.
 * This may or may not be located on an SD card.
 * @returns {string} The path to the device's shared storage location for apps.
 * @see {@link https://developer.android.com/reference/android/os/Environment#getExternalStorageDirectory()}
 */
airlock.io.getExternalStorageDirectory = function () {
	return pageHost.ii.getResult(""io.getExternalStorageDirectory"");
};

/* Logging */

/**
 * Provides persistent logging capabilities.
 * @namespace 
 */
airlock.log = {};

/**
 * Enum LogLevel
 * @enum {number}
 * @readonly
 */
airlock.log.LogLevel = {

	/** The least restrictive level. */
	ALL: 0,
	/** For debugging purposes. More verbose than the Info level
	* and less verbose than the Trace level. */
	DEBUG: 2,
	/** Signifies verbose information. More verbose than the Warn level
	* and less verbose than the Debug level. */
	INFO: 4,
	/** Signifies a warning from e.g. an unexpected event. */
	WARN: 8,
	/** When an application error occurs. */
	ERROR: 16,
	/** When the application is no longer
	* able to function or is in an unreliable state.
	* Highly restrictive logging. */
	FATAL: 32,
	/** Logging is disabled. */
	NONE: 64
};

/**
 * Sets the minimum log level
 * @param {airlock.log.LogLevel} level Any log messages below this threshold are ignored.
 * @example
 * // Limit logging to warning message or higher.
 * airlock.log.setMinLevel(airlock.log.LogLevel.WARN);
 */
airlock.log.setMinLevel = function (level) {
	pageHost.ii.getResult(""log.setMinLevel"", level);
};

/**
 * Writes a log entry at the LogLevel.DEBUG level.
 * The log entry is not processed if the minimum log level
 * is greater than the DEBUG level.
 * @param {string} message The text content to write to the log.
 * @param {string} [error] An error associated with the entry. Can be null.
 * @see {@link airlock.log.LogLevel}
 * @example
 * airlock.log.debug(""Message from my web page"");
 */
airlock.log.debug = function (message, error) {
	pageHost.ii.log.writeLog(2, message, error, 1);
};

/**
 * Writes a log entry at the LogLevel.INFO level.
 * The log entry is not processed if the minimum log level
 * is greater than the INFO level.
 * @param {string} message The text content to write to the log.
 * @param {string} [error] An error associated with the entry. Can be null.
 * @see {@link airlock.log.LogLevel}
 * @example
 * airlock.log.info(""Message from my web page"");
 */
airlock.log.info = function (message, error) {
	pageHost.ii.log.writeLog(4, message, error, 1);
};

/**
 * Writes a log entry at the LogLevel.WARN level.
 * The log entry is not processed if the minimum log level
 * is greater than the WARN level.
 * @param {string} message The text content to write to the log.
 * @param {string} [error] An error associated with the entry. Can be null.
 * @see {@link airlock.log.LogLevel}
 * @example
 * airlock.log.warn(""Message from my web page"", error);
 */
airlock.log.warn = function (message, error) {
	pageHost.ii.log.writeLog(8, message, error, 1);
};

/**
 * Writes a log entry at the LogLevel.ERROR level.
 * The log entry is not processed if the minimum log level
 * is greater than the ERROR level.
 * @param {string} message The text content to write to the log.
 * @param {string} [error] An error associated with the entry. Can be null.
 * @see {@link airlock.log.LogLevel}
 * @example
 * airlock.log.info(""Message from my web page"", error);
 */
airlock.log.error = function (message, error) {
	pageHost.ii.log.writeLog(16, message, error, 1);
};


/**
 * @typedef airlock.log.LogEntry
 * @property {string} message The text content of the log entry.
 * @property {string} exception The error associated with this entry. Can be undefined.
 * @property {Date} occuredUtc The time and date in universal time
 * when this entry was written to the log.
 * @property {airlock.log.LogLevel} logLevel The log level of this entry.
 * @property {string} url The URL of the page or JavaScript file
 * where the log entry was written.
 * @property {number} The line number in the file where the call
 * to write to the log was made.
 * @property {string} function The name of the function
 * where the log call took place.
 */


/**
 * Reads the log and returns the entries using a Promise.
 * Optionally, a date range can be specified using the startDate and endDate
 * parameters. If supplied, only those entries that fall between startDate
 * and endDate are returned.
 * @param {Date} [startDate] If supplied, only entries that were made
 * after this date and time are returned.
 * @param {Date} [endDate] If supplied, only entries that were made
 * prior to this date and time are returned.
 * @returns {Promise<Array.<airlock.log.LogEntry>>} Resolves a list of log entries.
 * @example
 * var startDate = new Date();
 * // Create a Date object that indicates the time one minute ago.
 * startDate.setMinutes(startDate.getMinutes() - 1);
 *
 * // Get Entries less than 1 minute old.
 * airlock.log.getEntries(startDate)
 *	.then(function (logEntries) {
 *		let text = """";
 *		for (let i = 0; i < logEntries.length; i++) {
 *			let entry = logEntries[i];
 *			text += getPropertyValues(entry) + ""\n"";
 *		}
 *		alert(text);
 *	}).catch(function(error) {
 *		alert(`Error ${error}`);
 *	});
 */
airlock.log.getEntries = function (startDate, endDate) {
	return hsv12Private.makePromise(""log.getEntries"", startDate, endDate);
};

/**
 * Deletes the log entries via a Promise.
 * Optionally, a date range can be specified using the startDate and endDate
 * parameters. If supplied, only those entries that fall between startDate
 * and endDate are deleted. If both startDate and endDate are undefined,
 * all log entries are deleted.
 * @param {Date} [startDate] If supplied, only entries that were made
 * after this date and time are deleted.
 * @param {Date} [endDate] If supplied, only entries that were made
 * prior to this date and time are deleted.
 * @returns {number} The number of deleted log entries.
 * @example
 * var endDate = new Date();
 * // Create a Date object that indicates the time one minute ago.
 * endDate.setMinutes(endDate.getMinutes() - 1);
 *
 * // Delete Log Entries greater than 1 minute old.
 * airlock.log.deleteEntries(null, endDate)
 *		.then(function (value) {
 *			alert(`Deleted ${value} entries.`);
 *		}).catch(function (error) {
 *			alert(`Error ${error}`);
 *		});
 */
airlock.log.deleteEntries = function (startDate, endDate) {
	return hsv12Private.makePromise(""log.deleteEntries"", startDate, endDate);
};

/* Networking */

/**
 * Provides functions and events for working
 * with the network capabilities of a device.
 * @namespace
 */
airlock.networking = {};

/**
 * Enum for network connection type values.
 * @enum {number}
 * @readonly
 */
airlock.networking.NetworkConnectionType = {
	/** No network connection. */
	NONE: 0,
	/** Connected to a local area network. */
	LAN: 1,
	/** Connected to a mobile broadband network. */
	MOBILE_BROADBAND: 2
};

/**
 * @typedef airlock.networking.NetworkInfo
 * @type {object}
 * @property {boolean} approachingDataLimit Gets a value indicating whether
 * the mobile broadband account is approaching a data limit.
 * In which case, usage should be minimized.
 * @property {boolean} connected Gets a value indicating if the application
 * has a network connection for transmitting data.
 * @property {boolean} limitData Gets a value indicating whether
 * application data usage should be minimized.
 * @property {airlock.networking.NetworkConnectionType} networkConnectionType
 * The type of network connection. It can be 0 (none), 1 (lan), or 2 (mobile broadband).
 * @property {boolean} roaming Gets a value indicating whether
 * the mobile broadband account is relying on a third-party telecom;
 * which may mean increased data usage costs for the user.
 * If <c>true</c>, usage should be minimized.
 * @property {string} ssid The Service Set Identifier. SSID is a case sensitive,
 * 32 alphanumeric character unique identifier attached to the header
 * of packets sent over a wireless local-area network (WLAN).
 * @property {boolean} wifiEnabled Gets or sets whether the device
 * is able to connect to wireless networks.
 */

/**
 * Gets the information for the current network connection, if any.
 * @see {@link airlock.networking.NetworkInfo}
 * @returns {airlock.networking.NetworkInfo} The network connection information.
 * @example
 * var info = airlock.networking.getNetworkInfo();
 * // Display the SSID
 * alert(info.ssid);
 */
airlock.networking.getNetworkInfo = function () {
	return pageHost.ii.getResult(""networking.getNetworkInfo"");
};

/**
 * @typedef airlock.networking.WirelessNetwork
 * @type {object}
 * @property {string} bssid The address of the access point.
 * @property {string} ssid The Service Set Identifier.
 * SSID is a case sensitive, 32 alphanumeric character unique identifier attached
 * to the header of packets sent over a wireless local-area network(WLAN).
 * @property {string} capabilities Describes the authentication, key management
 * and encryption schemes supported by the access point.
 * @property {string} isPasspointNetwork Gets a value indicating if this network
 * is a passpoint network, which is an improved method for connecting
 * to Wi-Fi hotspots from the Wi-Fi Alliance.
 * @property {number} level The detected signal level in dBm, also known as the RSSI.
 * @property {string} operatorFriendlyName The user readable name of the network.
 * The name can be up to 64 alphanumeric characters, and can include
 * special characters and spaces. If the name includes quotation marks (""),
 * include a backslash character (\) before each quotation mark. (e.g. \""example\"")
 */

/**
 * Gets a promise that returns a list of WirelessNetwork objects.
 * @returns {Promise<Array.<airlock.networking.WirelessNetwork>>} A promise that containing
 *		a list of wireless networks when fulfilled.
 *		The promise may take several seconds to resolve.
 * @example
 * airlock.networking.getWirelessNetworks()
 * .then(function (result) {
 *		var text = '';
 *		// Get the SSID's for each network.
 *		for (var i = 0; i < result.length; i++) {
 *			var network = result[i];
 *			text += network.ssid + ""\n"";
 *		}
 *		alert(text);
 * }).catch(function (error) {
 *		alert(""Error: "" + error);
 * });
 */
airlock.networking.getWirelessNetworks = function () {
	return hsv12Private.makePromise(""networking.getWirelessNetworksAsync"");
};

/**
 * Gets whether the device is able to connect to wireless networks.
 * @returns {boolean} True if able to connect; false otherwise.
 */
airlock.networking.isWifiEnabled = function () {
	return pageHost.ii.getResult(""networking.isWifiEnabled"");
};

/**
 * Enables or disables wireless networking.
 * @param {boolean} enabled If true, WIFI is enabled; false, it is disabled.
 */
airlock.networking.setWifiEnabled = function (enabled) {
	pageHost.ii.getResult(""networking.setWifiEnabled"", enabled);
};

/**
 * onConnectionChanged Event. This event is raised when the device
 * connects or disconnects to/from a network.
 * To subscribe to the event use:
 *		airlock.networking.onConnectionChanged.addListener(function (networkInfo) {})
 * To unsubscribe to the event use:
 *		airlock.networking.onConnectionChanged.removeListener(afunctionReference)
 * @event
 * @type {airlock.networking.NetworkInfo}
 * @example
 * // Subscribe to event
 * airlock.networking.onConnectionChanged.addListener(handleConnectionChanged);
 *
 * function handleConnectionChanged(args) {
 *		// Display whether the device is connected to a network.
 *		alert(args.connected);
 * }
 *
 * // Unsubscribe
 * airlock.networking.onConnectionChanged.removeListener(handleConnectionChanged);
 */
airlock.networking.onConnectionChanged = airlock.networking.onConnectionChanged
	|| pageHost.ii.registerEvent(""networking.onConnectionChanged"");

/* NFC */

/**
 * Provides types and events for receiving NFC tags.
 * @namespace 
 */
airlock.nfc = {};

/**
 * @typedef airlock.nfc.NfcRecord
 * @property {string} id The unique ID of the NFC record.
 * @property {string} payload The record text.
 * @property {string} recordType Corresponds to the Android record.Tnf.
 */

/**
 * @typedef airlock.nfc.TagReceivedEventArgs
 * @property {string} id The unique ID of the NFC event.
 * @property {airlock.nfc.NfcRecord[]} records The list of records.
 * @property {boolean} handled This must be set to true to prevent default
 * actions from being performed (if any).
 */

/**
 * onTagReceived Event. Is raised on supported devices
 * when a NFC tag is received by the device.
 * To subscribe to the event use:
 *		airlock.nfc.onTagReceived.addListener(function (args) {})
 * To unsubscribe to the event use:
 *		airlock.nfc.onTagReceived.removeListener(afunctionReference)
 * @event
 * @type {airlock.nfc.TagReceivedEventArgs}
 * @example
 * // Subscribe to event
 * airlock.nfc.onTagReceived.addListener(handleTagReceived);
 *
 * function handleTagReceived(args) {
 *		for (let record of args.records) {
 *			alert(record.payload);
 *		}
		args.handled = true;
 * }
 *
 * // Unsubscribe
 * airlock.nfc.onTagReceived.removeListener(handleTagReceived);
 */
airlock.nfc.onTagReceived = airlock.nfc.onTagReceived
	|| pageHost.ii.registerEvent(""nfc.onTagReceived"");

/* Printing */

/**
 * Provides for printing of documents.
 * @namespace 
 */
airlock.printing = {};

/**
 * Displays the print dialog, allowing the user to send the page to the printer.
 * @returns {Promise} When resolved, the print request has been handed to the OS,
 * which ordinarily displays a print dialog.
 * @example
 * airlock.printing.printPage()
 * .then(function () {
 *		alert('Print request sent to OS');
 * }).catch(function (e) {
 *		alert(""Error sending print request "" + e);
 * });
 */
airlock.printing.printPage = function () {
	return hsv12Private.makePromise(""printing.printPage"");
};

/* Scanning */

/**
 * Provides various functions for working with the hardware
 * barcode scanner.
 * @namespace
 */
airlock.scanning = {};

/**
 * Simulates pressing hardware trigger for the barcode reader.
 */
airlock.scanning.beginScan = function() {
	pageHost.ii.getResult(""scanning.beginScan"");
};

/**
 * Ends the simulated pressing of the hardware trigger.
 * @see {@link airlock.scanning.beginScan}
 */
airlock.scanning.endScan = function() {
	pageHost.ii.getResult(""scanning.endScan"");
};

/**
 * Retrieves the decoder with the specified name.
 * Device makers use different names for decoders. If you are uncertain
 * of the name, use getDecoderWithNativeId instead.
 * @see {@link airlock.scanning.getDecoderWithNativeId}
 * @param {string} decoderName The name of the decoder. Cannot be null.
 * @returns {object} The decoder object that may allow you to modify its state.
 * @see {@link airlock.scanning.setDecoder}
 * @example
 * var decoder = airlock.scanning.getDecoderWithName('codabar');
 * // Displays 'codabar'
 * alert(decoder.name);
 */
airlock.scanning.getDecoderWithName = function(decoderName) {
	pageHost.ii.assertArgNotNull(decoderName, ""decoderName"");
	return pageHost.ii.getResult(""scanning.getDecoderWithName"", decoderName);
};

/**
 * Retrieves the decoder with the specified native identifier,
 * corresponding to the ID within the device SDK.
 * @param {int} id The id of the decoder. Cannot be null.
 * @returns {object} The decoder object that may allow you to modify its state.
 * @see {@link airlock.scanning.setDecoder}
 * @example
 * var codabarDecoder = airlock.scanning.getDecoderWithNativeId(71);
 * // Displays 'codabar'
 * alert(decoder.name);
 */
airlock.scanning.getDecoderWithNativeId = function(id) {
	pageHost.ii.assertArgNotNull(id, ""id"");
	return pageHost.ii.getResult(""scanning.getDecoderWithNativeId"", id);
};

/**
 * Retrieves all decoders via a Promise.
 * @returns {Promise<Array.<object>>} A list of all decoders.
 * @example
 * airlock.scanning.getDecoders()
 * .then(function (decoders) {
 *		var text = """";
 *		for (let i = 0; i < decoders.length; i++) {
 *			text += decoders[i].name + "", "";
 *		}
 *		alert(text);
 *	}).catch(function (error) {
 *		alert(`Error: ${error}`);
 *	});
 */
airlock.scanning.getDecoders = function() {
	return hsv12Private.makePromise(""scanning.getDecoders"");
};

/**
 * Sets the values of a decoder.
 * @param {object} decoder The decoder object. Cannot be null.
 * @throws {Exception} If the device SDK is not supported.
 * @example
 * var codabarDecoder = airlock.scanning.getDecoderWithNativeId(71);
 * codabarDecoder.enabled = true;
 * codabarDecoder.notisEditingType = 1;
 * codabarDecoder.length1 = 10;
 * airlock.scanning.setDecoder(codabarDecoder);
 */
airlock.scanning.setDecoder = function(decoder) {
	pageHost.ii.assertArgNotNull(decoder, ""decoder"");
	pageHost.ii.getResult(""scanning.setDecoder"", decoder);
};

/**
 * The base type for vendor specific device configurations.
 * Please see the vendor specific device configuration for your device
 * within the root its respective namespace.
 * @typedef airlock.scanning.DeviceConfigurationBase
 * @type {object}
 * @property {boolean} notifyBarcodeReadSuccessful=true
 * If true, when a successful barcode read occurs,
 * the device notifies the user by vibrating and/or an audible beep.
 * @property {boolean} notifyBarcodeReadFailed=false
 * If true, when a barcode read failure occurs,
 * the device notifies the user by vibrating and/or an audible beep.
 * @property {boolean} barcodeVibrate=true Enables or disables
 * the vibration controller for barcode events.
 * @property {number} barcodeSuccessVibrateMS=50 Determines the time
 * that the device vibrates upon a successful read, in milliseconds.
 * @see <a href=""../Sdks/CipherLab/airlock.sdks.cipherLab.html#.CipherLabDeviceConfiguration"">CipherLabDeviceConfiguration</a>
 * @see <a href=""../Sdks/Bluebird/airlock.sdks.bluebird.html#.BluebirdDeviceConfiguration"">BluebirdDeviceConfiguration</a>
 * @see <a href=""../Sdks/Honeywell/airlock.sdks.honeywell.html#.HoneywellDeviceConfiguration"">HoneywellDeviceConfiguration</a>
 * @see <a href=""../Sdks/Zebra/airlock.sdks.zebra.html#.EmdkDeviceConfiguration"">EmdkDeviceConfiguration</a>
 */

/**
 * Returns the scanner configuration as an object.
 * Fields can be set, and the configuration can be applied using setConfiguration.
 * @see {@link airlock.scanning.setConfiguration}
 * @return {airlock.scanning.DeviceConfigurationBase} The reader configuration.
 * Ordinarily this object includes additional properties applicable
 * to the device manufacturer.
 * @example
 * var config = airlock.scanning.getConfiguration();
 * // Displays true
 * alert(config.barcodeVibrate);
 */
airlock.scanning.getConfiguration = function() {
	return pageHost.ii.getResult(""scanning.getConfiguration"");
};

/**
 * Applies the specified scanner configuration to the device.
 * @param {airlock.scanning.DeviceConfigurationBase} configuration
 * The reader configuration. Ordinarily this object includes
 * additional properties applicable to the device manufacturer.
 * @exception {ScriptCallException} Thrown if the device SDK is not supported.
 * @example
 * var config = airlock.scanning.getConfiguration();
 * config.barcodeVibrate = false;
 * airlock.scanning.setConfiguration(config);
 */
airlock.scanning.setConfiguration = function(configuration) {
	pageHost.ii.assertArgNotNull(configuration, ""configuration"");
	pageHost.ii.getResult(""scanning.setConfiguration"", configuration);
};

/**
 * Resets the scanner configuration. Resets the current devices configuration
 * and removes any settings stored for the barcode reader, including
 * decoder settings and so forth. An app restart may be required by
 * some device brands.
 * @returns {Promise<boolean>} When resolved indicates the reset is complete.
 * If the resolve value is true, the new configuration has been applied.
 * If false, an app restart is required.
 * @example
 * airlock.scanning.resetConfiguration()
 * .then(function (defaultSettingsApplied) {
 *		alert(""Configuration reset.""
			+ (defaultSettingsApplied ? """" : ""Restart required.""));
 * }).catch(function (e) {
 *		alert(""Error: "" + e);
 *});
 */
airlock.scanning.resetConfiguration = function() {
	return hsv12Private.makePromise(""scanning.resetConfiguration"");
};

/**
 * Gets a value indicating whether the scanner is ready.
 * @returns {boolean} true if the scanner is started and usable; false otherwise.
 * @example
 * var active = airlock.scanning.isScannerActive();
 * // Display true if active; false otherwise.
 * alert(active);
 */
airlock.scanning.isScannerActive = function() {
	return pageHost.ii.getResult(""scanning.isScannerActive"");
};

/**
 * Starts or stops the scanner.
 * @param {boolean} active If true the scanner is placed in a started state.
 * If false, the scanner is stopped.
 */
airlock.scanning.setScannerActive = function(active) {
	pageHost.ii.getResult(""scanning.setScannerActive"", active);
};

/**
 * Gets the reader model as reported by the device SDK.
 * @returns {string} The reader type as reported by the device SDK.
 */
airlock.scanning.getReaderModel = function() {
	return pageHost.ii.getResult(""scanning.getReaderModel"");
};

/**
 * Gets the reader firmware version as reported by the device SDK.
 * @returns {string} The reader firmware version as reported by the device SDK.
 */
airlock.scanning.getFirmwareVersion = function() {
	return pageHost.ii.getResult(""scanning.getFirmwareVersion"");
};

/**
 * Gets the API version of the device SDK. This value is retrieved
 * from the device SDK itself.
 * @returns {string} The API version reported by the device SDK.
 */
airlock.scanning.getApiVersion = function() {
	return pageHost.ii.getResult(""scanning.getApiVersion"");
};


/**
 * @typedef airlock.scanning.ScanEventArgs
 * @property {string} rawDataInBase64 The raw barcode data in Base64 format (if available).
 * @property {string} text The formatted barcode data that may be modified
 * by an event handler before it is placed in a text field.
 * @property {string} barcodeText The original read-only barcode text.
 * @property {string|Number} nativeSymbologyId The identifier used
 * in the device manufacturer's SDK for a symbology.
 * @property {string} symbologyName The symbology name, such as 'Code11'.
 * @property {string} sourceScanner The reader ID (if available).
 * @property {number} insertMode Replace = 0, Append = 1, Prepend = 2.
 * Determines the behaviour of the barcode wedge and whether it overwrites,
 * appends, or prepends a text field with the scanned text.
 * @property {boolean} moveToNextField If true, after the scan,
 * the browser will attempt to move to the next field on the page.
 * @property {airlock.scanning.PopulationMethod} populationMethod Indicates
 * whether scanned data is placed in a field, and if so, how it is placed.
 * @property {Date} timestamp Indicates when the scan occured.
 */

/**
 * onScan Event. Is raised when the barcode reader receives scan data.
 * To subscribe to the event use:
 *		airlock.scanning.onScan.addListener(aFunction)
 * To unsubscribe to the event use:
 *		airlock.scanning.onScan.removeListener(aFunction)
 * @event
 * @type {airlock.scanning.ScanEventArgs}
 * @example
 * // Subscribe
 * airlock.scanning.onScan.addListener(handleScan);
 *
 * function handleScan(args) {
 *		// Displays the barcode data.
 *		alert(args.text);
 * }
 * // Unsubscribe
 * airlock.scanning.onScan.removeListener(handleScan);
 */
airlock.scanning.onScan = airlock.scanning.onScan
	|| pageHost.ii.registerEvent('scanning.onScan');

/**
 * @typedef airlock.scanning.ScanErrorEventArgs
 * @property {object} errorInfo SDK dependent information regarding the error.
 * @property {Date} timestamp Indicates when the scan failed.
 */

/**
 * onScanError Event. Is raised when the barcode reader fails to scan a barcode.
 * To subscribe to the event use:
 *		airlock.scanning.onScanError.addListener(handleScanError)
 * To unsubscribe to the event use:
 *		airlock.scanning.onScanError.removeListener(handleScanError)
 * @event
 * @type {airlock.scanning.ScanErrorEventArgs}
 * @example
 * // Subscribe
 * airlock.scanning.onScanError.addListener(handleScanError);
 *
 * function handleScanError(args) {
 *		// Display error info (if exists)
 *		alert(args.errorInfo);
 * }
 * @example
 * // Unsubscribe
 * airlock.scanning.onScanError.removeListener(handleScanError);
 */
airlock.scanning.onScanError = airlock.scanning.onScanError
	|| pageHost.ii.registerEvent('scanning.onScanError');


/**
 * Enum for scanning population method values.
 * @enum {number}
 * @readonly
 */
airlock.scanning.PopulationMethod = {
	/** Population does not occur. */
	NONE: 0,
	/** An HTML text input's value is set to the value of scanned data. */
	SET_TEXT: 1,
	/** Scanned text and pre and post-scan keys are sent as keyboard presses. */
	EMULATE_KEYBOARD: 2
};

/**
 * Returns a value indicating whether the keyboard wedge
 * is enabled and whether it is set to set the HTML element's value or emulate the keyboard.
 * @returns {airlock.scanning.PopulationMethod} The current population method.
 */
airlock.scanning.getPopulationMethod = function () {
	return pageHost.ii.getResult(""scanning.getPopulationMethod"");
};

/**
 * Sets the population method used when a barcode is scanned.
 * @param {airlock.scanning.PopulationMethod} populationMethod The population method to use.
 */
airlock.scanning.setPopulationMethod = function (populationMethod) {
	pageHost.ii.getResult(""scanning.setPopulationMethod"", populationMethod);
};

/**
 * Gets the keys that are invoked or inserted when a barcode is scanned.
 * @returns {string} The space delimited list of Android key codes.
 */
airlock.scanning.getPreScanKeys = function () {
	return pageHost.ii.getResult(""scanning.getPreScanKeys"");
};

/**
 * Sets the keys that are invoked or inserted when a barcode is scanned.
 * @param {string} keys The space delimited list of Android key codes.
 */
airlock.scanning.setPreScanKeys = function (keys) {
	pageHost.ii.getResult(""scanning.setPreScanKeys"", keys);
};

/**
 * Gets the keys that are invoked or inserted after a barcode is scanned.
 * @returns {string} The space delimited list of Android key codes.
 */
airlock.scanning.getPostScanKeys = function () {
	return pageHost.ii.getResult(""scanning.getPostScanKeys"");
};

/**
 * Sets the keys that are invoked or inserted after a barcode is scanned.
 * @param {string} keys The space delimited list of Android key codes.
 */
airlock.scanning.setPostScanKeys = function (keys) {
	pageHost.ii.getResult(""scanning.setPostScanKeys"", keys);
};

/**
 * Enum for scan insert mode values.
 * @enum {number}
 * @readonly
 */
airlock.scanning.ScanInsertMode = {
	/** Scanned text replaces the text in a field. */
	REPLACE: 0,
	/** Scanned text is placed at the end of existing text in a field. */
	APPEND: 1,
	/** Scanned text is placed before existing text in a field. */
	PREPEND: 2
};

/**
 * Returns a value indicating the scan insert mode of the current web application,
 * which determines where text is placed when a scan occurs.
 * @returns {airlock.scanning.ScanInsertMode} The current population method.
 */
airlock.scanning.getScanInsertMode = function () {
	return pageHost.ii.getResult(""scanning.getScanInsertMode"");
};

/**
 * Sets the scan insert mode of the current web application,
 * which determines where text is placed when a scan occurs.
 * @param {airlock.scanning.ScanInsertMode} mode The scan insert mode to use.
 */
airlock.scanning.setScanInsertMode = function (mode) {
	pageHost.ii.getResult(""scanning.setScanInsertMode"", mode);
};

/**
 * Gets the text that is appended to the scanned barcode text.
 * @returns {string} The unicode text.
 */
airlock.scanning.getScannedTextPostfix = function () {
	return pageHost.ii.getResult(""scanning.getScannedTextPostfix"");
};

/**
 * Sets the text that is appended to the scanned barcode text.
 * @param {string} text The unicode text.
 */
airlock.scanning.setScannedTextPostfix = function (text) {
	pageHost.ii.getResult(""scanning.setScannedTextPostfix"", text);
};

/**
 * Gets the text that is prepended to the scanned barcode text.
 * @returns {string} The unicode text.
 */
airlock.scanning.getScannedTextPrefix = function () {
	return pageHost.ii.getResult(""scanning.getScannedTextPrefix"");
};

/**
 * Sets the text that is prepended to the scanned barcode text.
 * @param {string} text The unicode text.
 */
airlock.scanning.setScannedTextPrefix = function (text) {
	pageHost.ii.getResult(""scanning.setScannedTextPrefix"", text);
};


/* Speech */

/**
 * Provides text-to-speech services.
 * @namespace 
 */
airlock.speech = {};

/**
 * Uses the devices text-to-speech capability to speak the specified text.
 * @param {string} text The text to speak.
 */
airlock.speech.speakText = function (text) {
	pageHost.ii.getResult(""speech.speakText"", text);
};

/* UI */

/**
 * Provides various functions and events for working
 * with the browser user interface.
 * @namespace 
 */
airlock.ui = {};

/**
 * Gets the name of the app's UI language.
 * The name is a combination of an ISO 639 two-letter
 * lowercase culture code associated with a language
 * and an ISO 3166 two-letter uppercase subculture code
 * associated with a country or region.
 * For example, en-AU denotes Australian English.
 * @returns {string} A language code resembling 'en-AU'.
 */
airlock.ui.getUILanguage = function() {
	return pageHost.ii.getResult(""ui.getUILanguage"");
};

/**
 * Get a value indicating whether the app is in full screen mode.
 * When full screen, the app's application bar is reduced to an ellipsis
 * and the tabs are hidden.
 * @returns {boolean} true if the browser is in full screen mode; false otherwise.
 * @see {@link airlock.ui.setFullScreen}
 */
airlock.ui.isFullScreen = function() {
	return pageHost.ii.getResult(""ui.isFullScreen"");
};

/**
 * Changes the apps full screen mode.
 * When full screen, the app's application bar is reduced to an ellipsis
 * and the tabs are hidden.
 * @see {@link airlock.ui.isFullScreen}
 * @param {boolean} fullScreen The new setting.
 * If the value matches the current state, there is no effect.
 * @exception {Exception} Occurs if fullScreen argument is undefined.
 */
airlock.ui.setFullScreen = function(fullScreen) {
	pageHost.ii.getResult(""ui.setFullScreen"", fullScreen);
};

/**
 * Gets a value indicating whether the sliding panel,
 * containing web applications, is visible.
 * @returns {boolean} true if the launchpad is open; false otherwise.
 */
airlock.ui.isLaunchpadOpen = function() {
	return pageHost.ii.getResult(""ui.isLaunchpadOpen"");
};

/**
 * Changes the open state of the launchpad from opened to closed and vice versa.
 * @param {boolean} open The new value. If the state of the launchpad matches
 * the value of the parameter, no change occurs.
 * @exception {Exception} Occurs if argument is undefined.
 */
airlock.ui.setLaunchpadOpen = function(open) {
	pageHost.ii.getResult(""ui.setLaunchpadOpen"", open);
};

/**
 * Enum OrientationLockType
 * @enum {number}
 * @readonly
 */
airlock.ui.OrientationLockType = {
	/**
	 * Indicates the orientation is dynamic and free
	 * to be rotated to portrait or landscape.
	 */
	UNLOCKED: 0,
	/** The browser tab is locked to the portrait orientation. */
	LOCK_PORTRAIT: 1,
	/** The browser tab is locked to the landscape orientation. */
	LOCK_LANDSCAPE: 2,
	/**
	 * The locked or unlocked state is determined
	 * by the configuration and/or user settings in the app.
	 */
	SYSTEM_CONTROLLED: 3
};

/**
 * Gets the screen orientation setting for the application.
 * Screen orientation can be set globally, for all tabs via the app settings screen;
 * for web applications, via the remote application dialog in the launchpad;
 * or individual pages, using this JavaScript API.
 * @returns {airlock.device.OrientationLockType} The orientation enumeration value.
 * 0 is unlocked, 1 is locked portrait, 2 is locked landscape, 3 is system controlled.
 * When the value is 3 (system controlled), an orientation value has not been set using this API
 * and the orientation lock cannot be determined because the current tab
 * may not be active. When 3, the locked or unlocked state is determined
 * by the configuration and/or user settings in the app.
 */
airlock.ui.getOrientationLock = function() {
	return pageHost.ii.getResult(""ui.getOrientationLock"");
};

/**
 * Sets the orientation for the browser tab, when it is active.
 * The value set via this function overrides any orientation lock values
 * from the settings within the app.
 * Passing null to this function unsets any previously set value and causes
 * the browser to fall back to remote web application, or browser, settings.
 * Screen orientation can be set globally, for all tabs via the app settings screen;
 * for web applications, via the remote application dialog in the launchpad;
 * or individual pages, using this JavaScript API.
 * @param {airlock.ui.OrientationLockType} lockType
 * The orientation enumeration value.
 * 0 is unlocked, 1 is locked portrait, 2 is locked landscape,
 * 3 is system controlled.
 * When the value is 3 (system controlled), an orientation value
 * has not been set using this API and the orientation lock
 * cannot be determined because the current tab
 * may not be active. When 3, the locked or unlocked state is determined
 * by the configuration and/or user settings in the app.
 */
airlock.ui.setOrientationLock = function(lockType) {
	pageHost.ii.getResult(""ui.setOrientationLock"", lockType);
};

/**
 * @return {boolean} True if the software input panel is showing,
 * False otherwise.
 */
airlock.ui.isKeyboardOpen = function () {
	return pageHost.ii.getResult(""ui.isKeyboardOpen"");
};

/**
 * Hides the software keyboard if visible.
 */
airlock.ui.closeKeyboard = function () {
	pageHost.ii.getResult(""ui.closeKeyboard"");
};
";

            /// <summary>
            /// Global wrappers adapt a different calling convention to the airlock API. Several
            /// return false on failure, some storing the error in clLastScanError.
            /// BarCodeSetCallBack stores args.text in clLastScanText and calls window[name](args),
            /// so the name must be a global function, and each call adds another listener pair.
            /// JSLog maps 1 to 5 onto 1, 2, 4, 8, 16, so 3 becomes 4, which is INFO. JSBeep maps
            /// frequency 0, 1, 2 to 698, 1396, 2793 Hz and reorders arguments for
            /// soundToneFollowedBySilence. JSGetAutoRotate turns enum 0, 1, 2 into 1, 2, 3 and
            /// reports 3 as 1. BarCodeSetDecodersStatus needs the _decoderMap attached by
            /// BarCodeGetDecodersStatus.
            /// </summary>
            private static readonly string cipherlab = @"/**
 * @file Provides a script interface for interacting with Airlock Browser
 * @version 1.2.0
 */

var clLastScanText = """";

/**
 * Subscribes to the airlock.scanning.onScan event.
 * @param {string} jsFunctionName The name of a function.
 * Cannot contain dot point operators.
 * For example, 'foo' is allowed, but 'foo.bar' is not allowed.
 * @see {@link airlock.scanning.onScan.addListener}
 */
function BarCodeSetCallBack(jsFunctionName) {
	airlock.scanning.onScan.addListener(function (args) {
		clLastScanText = args.text;
		window[jsFunctionName](args);
	});

	airlock.scanning.onScanError.addListener(function(args) {
		clLastScanError = args.errorInfo;
	});
}

/**
 * Gets the result of the last scan event.
 * Requires that the BarcodeSetCallBack be called once.
 * @returns {airlock.scanning.ScanEventArgs} The last scan event args.
 * @see {@link airlock.scanning.onScan.addListener}
 */
function BarCodeGetReaderData() {
	return clLastScanText;
}

/**
 * Simulates pressing hardware trigger for the barcode reader.
 * @see {@link airlock.scanning.beginScan}
 */
function BarCodeSoftScanTrigger() {
	airlock.scanning.beginScan();
}

/**
 * Places the reader into a ready state.
 * You generally do not need to call this function because the scanner
 * is placed into a ready state automatically.
 * Calling this method is equivalent to calling BarCodeSetActive(true).
 * @see {@link airlock.scanning.setScannerActive}
 */
function BarCodeInit() {
	airlock.scanning.setScannerActive(true);
}

/**
 * Resets the scanner configuration. Resets the current devices configuration
 * and removes any settings stored for the barcode reader, including
 * decoder settings and so forth.
 * @returns {Promise} When resolved indicates the reset is complete.
 * @see {@link airlock.scanning.resetConfiguration}
 */
function BarCodeReset() {
	return airlock.scanning.resetConfiguration();
}

/**
 * Gets a value indicating whether the scanner is ready.
 * @returns {boolean} true if the scanner is started and usable; false otherwise.
 * @see {@link airlock.scanning.isScannerActive}
 */
function BarCodeGetActive() {
	return airlock.scanning.isScannerActive();
}

/**
 * Starts or stops the scanner.
 * @param {boolean} active If true the scanner is placed in a started state.
 * If false, the scanner is stopped.
 * @see {@link airlock.scanning.setScannerActive}
 */
function BarCodeSetActive(active) {
	airlock.scanning.setScannerActive(active);
}

/**
 * Gets the reader type as reported by the device SDK.
 * @returns {string} The reader type as reported by the device SDK.
 * @see {@link airlock.scanning.getReaderModel}
 */
function BarCodeGetReaderType() {
	return airlock.scanning.getReaderModel();
}

/**
 * Gets the reader firmware version as reported by the device SDK.
 * @returns {string} The reader firmware version as reported by the device SDK.
 * @see {@link airlock.scanning.getFirmwareVersion}
 */
function BarCodeGetScannerVersion() {
	return airlock.scanning.getFirmwareVersion();
}

/**
 * Returns the scanner configuration as an object.
 * Fields can be set, and the configuration can be applied using setConfiguration.
 * @see {@link BarCodeSetReaderOutputConfiguration}
 * @return {airlock.sdks.cipherLab.CipherLabDeviceConfiguration} The reader configuration.
 * @see {@link airlock.scanning.getConfiguration}
 */
function BarCodeGetReaderOutputConfiguration() {
	return airlock.scanning.getConfiguration();
}

/**
 * Applies the specified scanner configuration to the device.
 * @param {airlock.sdks.cipherLab.CipherLabDeviceConfiguration} configuration The barcode reader configuration.
 * @returns {boolean} true if set successfully; false otherwise.
 * @see {@link airlock.scanning.setConfiguration}
 */
function BarCodeSetReaderOutputConfiguration(configuration) {
	try {
		airlock.scanning.setConfiguration(configuration);
		return true;
	} catch (e) {
		clLastScanError = e;
		return false;
	} 
}

/**
 * Gets the API service version of the device SDK. This value is retrieved
 * from the device SDK itself. There are two version numbers in the current environment for developers.
 * One is ""Reader Service Version"" and the other is ""Reader API version"".
 * The two correspond to two different entities.
 * API and its version number are only modified when there are new functions,
 * while reader service and its version number are modified whenever the code
 * of reader service is modified, including both bug fixes and new implementations.
 * So these two version numbers change independently.
 * If there is a new function implemented, both version numbers will change
 * but if the change is simply a bug fix with no API declarations changes
 * then only the version of the reader service will change.
 * @returns {string} The API service version reported by the device SDK.
 */
function BarCodeGetReaderServiceVersion() {
	return pageHost.ii.getResult(""scanning.getApiVersionWithPatch"");
}

/**
 * Gets the API version of the device SDK. This value is retrieved
 * from the device SDK itself.
 * @returns {string} The API version reported by the device SDK.
 * @see {@link airlock.scanning.getApiVersion}
 */
function BarCodeGetApiVersion() {
	return airlock.scanning.getApiVersion();
}

/**
 * Gets an object (via a promise) containing a property for each decoder,
 * indicating its enabled state.
 * For example, a property is enableAustralianPostal whose value is boolean.
 * True if enabled; false otherwise.
 * @returns {Promise<object>} Returns a promise that when resolved
 * has properties representing each decoder's enabled state.
 */
function BarCodeGetDecodersStatus() {

	return airlock.scanning.getDecoders()
		.then(function (decoders) {
			var decoderMap = new Map();
			var result = {};
			for (var i = 0; i < decoders.length; i++) {
				var decoder = decoders[i];
				var propertyName = `enable${decoder.name}`;
				result[propertyName] = decoder.enabled;
				decoderMap.set(propertyName, decoder);
			}

			result._decoderMap = decoderMap;

			return result;
		});
}

/**
 * Sets the decoder enabled state according to the values
 * set in the specified decodersStatus object.
 * @param {object} decodersStatus Contains properties for each decoder.
 * @returns {boolean} true if set successfully; false otherwise.
 * @see {@link BarCodeGetDecodersStatus}
 */
function BarCodeSetDecodersStatus(decodersStatus) {
	for (var propertyName in decodersStatus) {
		if (!decodersStatus.hasOwnProperty(propertyName)) {
			continue;
		}

		var decoderMap = decodersStatus._decoderMap;
		var decoder = decoderMap.get(propertyName);
		if (!decoder) {
			continue;
		}

		var propertyValue = decodersStatus[propertyName];

		decoder.enabled = propertyValue === true;

		try {
			airlock.scanning.setDecoder(decoder);
		} catch (e) {
			if (e !== null && e !== undefined && e.toString().toLowerCase().indexOf(""not supported"") !== -1) {
				continue;
			}
			clLastScanError = e;
			return false;
		}
	}

	return true;
}

/**
 * Retrieves the decoder with the specified name.
 * Device makers use different names for decoders. If you are uncertain
 * of the name, use getDecoderWithNativeId instead.
 * @param {string} decoderName The name of the decoder. Cannot be null.
 * @returns {object} The decoder object that may allow you to modify its state.
 * @see {@link airlock.scanning.getDecoderWithName}
 */
function BarCodeGetSymbology(decoderName) {
	return airlock.scanning.getDecoderWithName(decoderName);
}

var clLastScanError = """";

/**
 * Gets the last scan error. Requires subscription to the scan
 * event via BarCodeSetCallBack;
 * @returns {object} The last scan error that occured or undefined.
 * @see {@link BarCodeSetCallBack}
 * @see {@link airlock.scanning.onScanError}
 */
function BarCodeGetErrorMsg() {
	return clLastScanError;
}

/**
 * Releases the resources of the scanner.
 * This is equivalent to calling BarCodeSetActive(false).
 */
function BarCodeRelease() {
	airlock.scanning.setScannerActive(false);
}

/**
 * Sets the values of a decoder.
 * @param {object} decoder The decoder object. Cannot be null.
 * @returns {boolean} true if successful; false otherwise.
 * @see {@link airlock.scanning.setDecoder}
 */
function BarCodeSetSymbology(decoder) {
	try {
		airlock.scanning.setDecoder(decoder);
	} catch (e) {
		clLastScanError = e;
		/* The reason we return a boolean is for compatibility with existing applications. */
		return false;
	} 

	return true;
}

/**
 * Gets or sets the full screen mode. If the fullScreen
 * parameter is undefined, then a value indicating whether the app
 * is in full screen mode is return. If the fullScreen parameter
 * is supplied, then the screen mode is adjusted accordingly.
 * @param {boolean} [fullScreen]
 * Indicates what to set the full screen mode to.
 * @returns {boolean} If the fullScreen parameter is not supplied,
 * a value indicating the current full screen mode of the app.
 * @see {@link airlock.device.isFullScreen}
 * @see {@link airlock.device.setFullScreen}
 */
function JSFullScreenMode(fullScreen) {
	if (fullScreen === undefined || fullScreen === null) {
		return airlock.ui.isFullScreen();
	}
	return airlock.ui.setFullScreen(fullScreen);
}

/**
 * Sends the user to the Android home screen while minimizing the browser.
 * @see {@link airlock.device.minimizeApp}
 */
function JSMinimizeBrowser() {
	airlock.app.minimize();
}

/**
 * Obtains the screen brightness, which is a float value
 * between 0 and 1.
 * @returns {float} brightness between 0 and 1.
 * @see {@link airlock.device.getBrightness}
 */
function JSGetBrightness() {
	return airlock.device.getBrightness();
}

/**
 * Sets the screen brightness to a value between 0 and 1.
 * The specified value is clamped between 0.1 and 1
 * to prevent the device being unusable.
 * @param {number} brightness A value between 0 and 1.
 * @see {@link airlock.device.setBrightness}
 */
function JSSetBrightness(brightness) {
	airlock.device.setBrightness(brightness);
}

/**
 * Gets the text zoom level for the page, which is a positive floating point number,
 * where 1.0 is normal size. 2.0 is double the normal size. 
 * @returns {number} The text zoom level,
 * which is greater than 0; where 1.0 is normal size.
 * @see {@link airlock.browsing.getTextZoomLevel}
 */
function JSGetTextZoomLevel() {
	return airlock.browsing.getTextZoomLevel();
}

/**
 * Sets the text zoom level for the page, which is a positive floating point number,
 * where 1.0 is normal size. 2.0 is double the normal size.
 * The specified value is clamped between 0.1 and 5.0.
 * @param {number} level The text zoom level,
 * which is greater than 0; where 1.0 is normal size.
 * @see {@link airlock.browsing.setTextZoomLevel}
 */
function JSSetTextZoomLevel(level) {
	airlock.browsing.setTextZoomLevel(level);
}

/**
 * Gets the ringer mode of the device.
 * Ringer mode determines how the phone behaves when a call
 * is incoming. Ringer mode may be 2 (normal), 0 (silent), or 1 (vibrate).
 * @returns {airlock.device.RingerMode} 2 (normal), 0 (silent), or 1 (vibrate)
 * @see {@link airlock.device.getRingerMode}
 */
function JSGetRingerMode() {
	return airlock.device.getRingerMode();
}

/**
 * Sets the ringer mode of the device.
 * Ringer mode determines how the phone behaves when a call
 * is incoming. Ringer mode may be 2 (normal), 0 (silent), or 1 (vibrate).
 * @param {airlock.device.RingerMode} mode Allowed values are
 * 2 (normal), 0 (silent), or 1 (vibrate)
 * @see {@link airlock.device.setRingerMode}
 */
function JSSetRingerMode(mode) {
	airlock.device.setRingerMode(mode);
}

/**
 * Gets a value between 0 and the maximum volume, which can be
 * retrieved using the getMaxVolume function.
 * @param {airlock.device.StreamType} streamType
 * Indicates the source of the volume.
 * @returns {number} A number between zero and getMaxVolume()
 * @see {@link airlock.device.getMaxVolume}
 * @see {@link airlock.device.getVolume}
 */
function JSGetDeviceVolume(streamType) {
	return airlock.device.getVolume(streamType);
}

/**
 * Sets a value between 0 and the maximum volume, which can be
 * retrieved using the getMaxVolume function.
 * @param {airlock.device.StreamType} streamType
 * Indicates the source of the volume.
 * @param {number} volume A value between 0 and the maximum volume,
 * which can be retrieved using the getMaxVolume function.
 * @see {@link airlock.device.setVolume}
 */
function JSSetDeviceVolume(streamType, volume) {
	airlock.device.setVolume(streamType, volume);
}

/**
 * Writes a log message at the specified level. 
 * @param {airlock.log.LogLevel} level The log level of the message.
 * All is 1, Debug is 2, Info is 3, Warn is 4, Error is 5
 * @param {string} message The text to write to the log.
 */
function JSLog(level, message) {
	var mappedLevel = 1;
	switch (level) {
		case 1:
			mappedLevel = 1;
			break;
		case 2:
			mappedLevel = 2;
			break;
		case 3:
			mappedLevel = 4;
			break;
		case 4:
			mappedLevel = 8;
			break;
		case 5:
			mappedLevel = 16;
			break;
	}

	/* The offset is 1, to exclude this method
	 from determining the line number identification and so forth. */
	pageHost.ii.log.writeLog(mappedLevel, message, undefined, 1);
}

/**
 * Reads the log and returns the entries using a Promise.
 * @returns {Promise<Array.<airlock.log.LogEntry>>} Resolves a list of log entries.
 * @see {@link airlock.log.getEntries}
 */
function JSReadLogFile() {
	return airlock.log.getEntries();
}

/**
 * Deletes the log entries via a Promise.
 * @returns {number} The number of deleted log entries.
 * @see {@link airlock.log.deleteEntries}
 */
function JSCleanLogFile() {
	return airlock.log.deleteEntries();
}

/**
 * Plays a tone at the specified frequency, followed by silence.
 * This is repeated for the specified repetitions.
 * @param {number} soundMS The duration of the tone for each repetition. Must be greater than 0. 
 * @param {number} silenceMS The duration of silence following the tone for each repetition.
 * Must be greater than or equal to 0.
 * @param {number} toneFrequency The audible frequency of the sound. Must be greater than 0.
 * If 0 is specified then a low frequency tone (698 Hz) is used. If 1 is specified,
 * a medium frequency (1396 Hz) is used.
 * If 2 is specified, a high pitch frequency (2793 Hz) is used.
 * Otherwise the actual specified frequency is used.
 * @param {number} playCount The number of times to play the tone followed by silence.
 * Must be greater than 0.
 * @returns {Boolean} true if the successful; false otherwise.
 */
function JSBeep(soundMS, silenceMS, toneFrequency, playCount) {
	var actualFrequency = toneFrequency;
	if (toneFrequency === 0) {
		actualFrequency = 698;
	} else if (toneFrequency === 1) {
		actualFrequency = 1396;
	} else if (toneFrequency === 2) {
		actualFrequency = 2793;
	}
	try {
		airlock.device.soundToneFollowedBySilence(soundMS, silenceMS, playCount, actualFrequency);
		return true;
	} catch (e) {
		return false;
	} 
}

/**
 * Causes the device to vibrate for the specified duration.
 * @param {number} [onTime] The duration for which to vibrate,
 * in milliseconds. If not specified, a value of 100 MS is used.
 * @param {number} [offTime] The pause time in milliseconds between repetitions.
 *	Default is 0.
 * @param {number} [count] The number of times to vibrate then pause.
 * @returns {Boolean} true if the successful; false otherwise.
 * @see {@link airlock.device.vibrate}
 */
function JSVibrate(onTime, offTime, count) {
	try {
		airlock.device.vibrate(onTime, offTime, count);
		return true;
	} catch (e) {
		return false;
	}
}

/**
 * Gets a value indicating whether the display is currently locked.
 * The function requires device administration privileges be assigned to the app.
 * You can do this via the Enterprise Administration screen within Airlock Browser.
 * @see {@link https://developer.android.com/guide/topics/admin/device-admin}
 * @exception {Exception} Occurs if Airlock Browser has not been
 * assigned device administration privileges.
 * @returns {Boolean} true if the screen is locked; false otherwise.
 * @see {@link airlock.device.isScreenLocked}
 */
function JSGetDisplaySleep() {
	return airlock.device.isScreenLocked();
}

/**
 * Engages or disengages the devices screen lock.
 * The function requires device administration privileges be assigned to the app.
 * You can do this via the Enterprise Administration screen within Airlock Browser.
 * @param {boolean} enable If true the display is locked. If false, its unlocked.
 * @see {@link https://developer.android.com/guide/topics/admin/device-admin}
 * @exception {Exception} Occurs if Airlock Browser has not been
 * assigned device administration privileges.
 * @see {@link airlock.device.lockScreen}
 * @see {@link airlock.device.unlockScreen}
 */
function JSSetDisplaySleep(enable) {
	if (enable) {
		airlock.device.lockScreen();
	} else {
		airlock.device.unlockScreen();
	}
}

/**
 * Gets the screen orientation setting for the application.
 * Screen orientation can be set globally, for all tabs via the app settings screen;
 * for web applications, via the remote application dialog in the launchpad;
 * or individual pages, using this JavaScript API.
 * @returns {airlock.device.OrientationLockType} The orientation enumeration value.
 * 1 is unlocked, 2 is locked portrait, 3 is locked landscape.
 * @see {@link airlock.device.getOrientationLock}
 */
function JSGetAutoRotate() {
	var value = airlock.ui.getOrientationLock();
	var lockType;

	switch (value) {
		case airlock.ui.OrientationLockType.UNLOCKED:
			lockType = 1;
			break;
		case airlock.ui.OrientationLockType.LOCK_PORTRAIT:
			lockType = 2;
			break;
		case airlock.ui.OrientationLockType.LOCK_LANDSCAPE:
			lockType = 3;
			break;
		default:
			lockType = 1; /* Don't know what to return here because the API 
			 * is slightly incompatible with Airlocks. It's better to use the Airlock API. */
	}

	return lockType;
}

/**
 * Sets the orientation for the browser tab, when it is active.
 * The value set via this function overrides any orientation lock values
 * from the settings within the app.
 * @param {number} mode 1 is unlocked, 2 is locked portrait, 3 is locked landscape.
 * @see {@link airlock.device.setOrientationLock}
 */
function JSSetAutoRotate(mode) {
	var lockType;
	switch (mode) {
		case 1:
			lockType = airlock.ui.OrientationLockType.UNLOCKED;
			break;
		case 2:
			lockType = airlock.ui.OrientationLockType.LOCK_PORTRAIT;
			break;
		case 3:
			lockType = airlock.ui.OrientationLockType.LOCK_LANDSCAPE;
			break;
		default:
			throw ""Invalid value mode. Must be a number. 1, 2, or 3."";
	}
	airlock.ui.setOrientationLock(lockType);
}

/**
 * Gets an object representing the device's power source and charging state.
 * @returns {airlock.device.PowerInfo} With fields representing the device's power source and charge level.
 * @see {@link airlock.device.getPower}
 */
function JSGetBatteryLevel() {
	return airlock.device.getPower().remainingBatteryPercent;
}

/**
 * Gets the name of the app's UI language.
 * The name is a combination of an ISO 639 two-letter
 * lowercase culture code associated with a language
 * and an ISO 3166 two-letter uppercase subculture code
 * associated with a country or region.
 * For example, en-AU denotes Australian english.
 * @returns {string} A language code resembling 'en-AU'.
 * @see {@link airlock.device.getUILanguage}
 */
function JSGetDisplayLanguage() {
	return airlock.ui.getUILanguage();
}

/**
 * Gets the information for the current network connection, if any.
 * @see {@link airlock.device.NetworkInfo}
 * @returns {airlock.device.NetworkInfo} The network connection information.
 * @see {@link airlock.device.getNetworkInfo}
 */
function JSGetCurrentSsid() {
	var info = airlock.networking.getNetworkInfo();
	return info.ssid;
}

/**
 * Gets a promise that returns a list of WirelessNetwork objects.
 * @returns {Promise<Array.<airlock.networking.WirelessNetwork>>} A promise that containing
 * a list of wireless networks when fulfilled.
 * The promise may take several seconds to resolve.
 * @see {@link airlock.networking.getWirelessNetworks}
 */
function JSGetSsidList() {
	return airlock.networking.getWirelessNetworks();
}

/**
 * Enables or disables wireless networking.
 * @param {number} mode If 1, WIFI is enabled; otherwise, it is disabled.
 * @see {@link airlock.networking.setWifiEnabled}
 */
function JSSetWifiPower(mode) {
	airlock.networking.setWifiEnabled(mode === 1 || mode === ""1"");
}

/**
 * Gets or sets whether the device
 * is able to connect to wireless networks.
 * @returns {number} 1 if able to connect; 0 otherwise.
 * @see {@link airlock.networking.isWifiEnabled}
 */
function JSGetWifiPower() {
	return airlock.networking.isWifiEnabled() ? 1 : 0;
}

/**
 * Gets a SystemInfo object containing various OS properties.
 * @returns {airlock.device.SystemInfo} Containing various OS properties.
 * @see {@link airlock.device.getSystemInfo}
 */
function JSGetSystemInfo() {
	return airlock.device.getSystemInfo();
}

/**
 * Launches the app specified by its package name.
 * A valid package name might be, for example, 'com.google.android.apps.photos'.
 * @param {string} packageName The Android package name of the app to open.
 * @see {@link airlock.app.launchApp}
 */
function JSLaunchApp(packageName) {
	airlock.app.launchApp(packageName);
}

/**
 * Exits the app and launches a third-party app
 * specified using its package name. If no package is specified,
 * the app just exits.
 * @param {string} [appPackageName] The package to launch upon exit.
 * @returns {boolean} True if the package exists; false otherwise.
 */
function JSCloseBrowser(appPackageName) {
	if (!appPackageName) {
		airlock.app.exit();
		return true;
	}

	if (!airlock.device.isPackageInstalled(appPackageName)) {
		return false;
	}

	airlock.app.exitAndLaunchApp(appPackageName);
	return true;
}

/**
 * Copies the file at the specified sourcePath to the destinationPath.
 * Returns a Promise that when resolved indicates that the file has finished
 * copying. If the Promise is rejected, an error is returned.
 * @param {string} sourcePath The path to the file that is to be copied.
 * @param {string} destinationPath The location of where to copy the file to.
 * @returns {Promise} Indicating completion or failure of the copy operation.
 * An error is produced by the Promise if an IO Exception is raised.
 * @see {@link airlock.io.copyFile}
 */
function JSCopyFile(sourcePath, destinationPath) {
	return airlock.io.copyFile(sourcePath, destinationPath);
}

/**
 * Deletes a file at the specified location.
 * Returns a promise indicating success or failure of the operation.
 * @param {string} path The location of the file to be deleted.
 * @returns {Promise} If the promise is rejected it indicates the delete was unsuccessful.
 * @see {@link airlock.io.deleteFile}
 */
function JSDeleteFile(path) {
	return airlock.io.deleteFile(path);
}

/**
 * Moves the file at the specified sourcePath to the destinationPath.
 * Returns a Promise that when resolved indicates that the file has finished
 * being moved. If the Promise is rejected, an error is returned.
 * @param {string} sourcePath The path to the file that is to be move from.
 * @param {string} destinationPath The location of where to move the file to.
 * @returns {Promise} Indicating completion or failure of the move operation.
 * An error is produced by the Promise if an IO Exception is thrown.
 * @see {@link https://docs.microsoft.com/en-us/dotnet/api/system.io.file.move}
 * @see {@link airlock.io.moveFile}
 */
function JSRenameFile(sourcePath, destinationPath) {
	return airlock.io.moveFile(sourcePath, destinationPath);
}

/**
 * Returns a Promise indicating if the file at the specified location, exists.
 * @param {string} path The path to the file. Cannot be null.
 * @returns {Promise<boolean>} True if the file exists; false otherwise.
 * @see {@link airlock.io.fileExists}
 */
function JSFileExists(path) {
	return airlock.io.fileExists(path);
}

/**
 * Gets Airlock Browser's files directory.
 * This is typically located at /data/data/com.lanrabex.ibrowser/files
 * @returns {string} The path to the application's files directory.
 * @see {@link airlock.io.getAppFilesDirectory}
 */
function JSFileGetCurrentDir() {
	return airlock.io.getAppFilesDirectory();
}

/**
 * Gets the path to the shared directory on the device.
 * This may or may not be located on an SD card.
 * @returns {string} The path to the device's shared storage location for apps.
 * @see {@link https://developer.android.com/reference/android/os/Environment#getExternalStorageDirectory()}
 * @see {@link airlock.io.getExternalStorageDirectory}
 */
function JSFileGetSDDir() {
	return airlock.io.getExternalStorageDirectory();
}

/**
 * Use this function to open a file.
 * It returns a handle (file identifier) to the file, via a Promise.
 * Once the handle is obtained, the file can be written to
 * or read from using the identifier.
 * @param {string} path The path to the file.
 * @returns {Promise<number>} A promise that resolves to a file identifier.
 * @see {@link airlock.io.openFile}
 */
function JSFileOpen(path) {
	return airlock.io.openFile(path, 3);
}

/**
 * Use this function to create a file.
 * It returns a handle (file identifier) to the file, via a Promise.
 * Once the handle is obtained, the file can be written to using
 * the identifier.
 * @param {string} path The path to the file.
 * @returns {Promise<number>} A promise that resolves to a file identifier.
 * @see {@link airlock.io.openFile}
 */
function JSFileCreate(path) {
	return airlock.io.openFile(path, 1);
}

/**
 * Closes the file stream that is presently open for the file.
 * Upon closing a file, its handle becomes invalid.
 * @param {number} handle A file identifier for the file
 * that was previously returned from openFile.
 * @returns {Promise} A promise that when resolved confirms
 * that the file has been closed.
 * @see {@link airlock.io.closeFile}
 */
function JSFileClose(handle) {
	return airlock.io.closeFile(handle);
}

/**
 * Reads the contents of a file as bytes and returns them as a base64 string.
 * @param {number} handle The file identifier.
 * @param {number} length The length (in bytes) of the file to read.
 * @returns {Promise<string>} A promise that resolves
 * a base64 string read from the file.
 * @see {@link airlock.io.readBase64}
 */
function JSFileReadBase64(handle, length) {
	return airlock.io.readBase64(handle, length);
}

/**
 * Reads the contents of a file as text.
 * @param {number} handle The file identifier.
 * @param {number} length The length (in bytes) of the file to read.
  * @returns {Promise<string>} A promise that resolves a string of text
 * read from the file.
 * @see {@link airlock.io.readText}
 */
function JSFileRead(handle, length) {
	return airlock.io.readText(handle, length);
}

/**
 * Writes the specified base64 string to a file
 * with the specified handle (file identifier)
 * at the file's current offset.
 * @param {number} handle The file identifier.
 * @param {string} base64String The base64 text to write to the file.
 * @returns {Promise} A promise that when resolved
 * indicates success of the operation.
 * @see {@link airlock.io.writeBase64}
 */
function JSFileWriteBase64(handle, base64String) {
	return airlock.io.writeBase64(handle, base64String);
}

/**
 * Writes the specified text to a file
 * with the specified handle (file identifier)
 * at the file's current offset.
 * @param {number} handle The file identifier.
 * @param {string} text The text to write to the file.
 * @returns {Promise} A promise that when resolved
 * indicates success of the operation.
 * @see {@link airlock.io.writeText}
 */
function JSFileWriteText(handle, text) {
	return airlock.io.writeText(handle, text);
}

/**
 * Gets the current location (byte offset) within a file.
 * When a read or write operation is undertaken
 * it will occur at the location specified by the offset parameter.
 * @param {number} handle The file identifier.
 * @returns {number} The current offset in bytes.
 * @see {@link airlock.io.getFileOffset}
 */
function JSGetFileOffset(handle) {
	return airlock.io.getFileOffset(handle);
}

/**
 * Seeks to a location (byte offset) within a file.
 * After which, when a read or write operation is undertaken
 * it will occur at the location specified by the offset parameter.
 * @param {number} handle The file identifier.
 * @param {number} offset The offset in bytes to move to.
 * @see {@link airlock.io.seek}
 */
function JSFileSeek(handle, offset) {
	airlock.io.seek(handle, offset);
}

/**
 * Gets the size of a file in bytes.
 * @param {number} handle The file identifier.
 * @returns {number} The size of the file in bytes.
 * @see {@link airlock.io.getFileSizeBytes}
 */
function JSGetFileSize(handle) {
	return airlock.io.getFileSizeBytes(handle);
}

/**
 * Sets the navigation error action associate with the specified URL.
 * If a URL is not specified, the navigation error action for the current
 * remote web application is returned. And, if that is not specified,
 * the browser's navigation error action setting is returned.
 * @param {airlock.networking.NavigationErrorAction} [action]
 * The action to perform when a navigation error occurs.
 * @param {string} [url] The URL of the page for which
 * to determine the navigation error action. Can be undefined.
 * @see {@link airlock.browsing.setNavigationErrorAction}
 */
function JSSetHttpErrorAction(action, url) {
	airlock.browsing.setNavigationErrorAction(action, url);
}

/**
 * Gets the set of preferences.
 * Properties of the configuration object vary depending
 * on the device SDK.
 * @returns {airlock.sdks.cipherLab.CipherLabDeviceConfiguration} The configuration object.
 */
function BarCodeGetUserPreferences() {
	return airlock.scanning.getConfiguration();
}

/**
 * Sets the configuration.
 * Properties of the configuration object vary depending on the device SDK.
 * @param {airlock.sdks.cipherLab.CipherLabDeviceConfiguration} userPreference The configuration object.
 * @returns {boolean} true if set successfully; false otherwise.
 */
function BarCodeSetUserPreferences(userPreference) {
	try {
		airlock.scanning.setConfiguration(userPreference);
		return true;
	} catch (e) {
		clLastScanError = e;
		return false;
	} 
}

/**
 * Gets the set of preferences.
 * Properties of the configuration object vary depending
 * on the device SDK.
 * @returns {airlock.sdks.cipherLab.CipherLabDeviceConfiguration} The configuration object.
 */
function BarCodeGetNotificationParams() {
	return airlock.scanning.getConfiguration();
}

/**
 * Sets the configuration.
 * Properties of the configuration object vary depending on the device SDK.
 * @param {airlock.sdks.cipherLab.CipherLabDeviceConfiguration} userPreference The configuration object.
 * @returns {boolean} true if set successfully; false otherwise.
 */
function BarCodeSetNotificationParams(userPreference) {
	try {
		airlock.scanning.setConfiguration(userPreference);
		return true;
	} catch (e) {
		clLastScanError = e;
		return false;
	} 
}";

            /// <summary>
            /// Runs its setup only while pageHost is unset, so reevaluation is ignored. getResult
            /// throws the Message of a response starting with the exception marker, returns the
            /// rest as text after the non-JSON marker, and otherwise parses JSON.
            /// publishNativeEvent_HSV12 decodes base64 JSON arguments and raises any registered
            /// Event. It then looks for a meta tag whose http-equiv equals the event name,
            /// optionally with the 'iBrowse_' prefix. Content starting with 'javascript:' is
            /// evaluated after each '%s' takes the next escaped argument; other content goes to
            /// navigate. initialize runs once at readyState 'complete', passing scanner and meta
            /// tags to notifyHsv12 before onReady subscribers.
            /// </summary>
            private static readonly string pagehost = @"/*eslint eqeqeq: [""error"", ""smart""]*/
/*eslint no-eq-null: ""off""*/
/*eslint no-inner-declarations: ""off""*/
/*eslint no-extra-boolean-cast: ""off""*/

var pageHost;
var airlock;

if (!pageHost) {
	pageHost = {};
	airlock = pageHost;
	pageHost.scanning = {};
	pageHost.device = {};
	pageHost.log = {};
	pageHost.io = {};
	pageHost.configuration = {};
	pageHost.configuration.IndustrialBrowserPrefix = 'iBrowse_';

	pageHost.ii = {};
	pageHost.ii.log = {};
	pageHost.ii.scanning = {};
	pageHost.ii.variables = {};
	pageHost.ii.constants = hsv12Private.Constants;
	var mainScript = hsv12Private;

	pageHost.ii.assertArgNotNull = function(parameterValue, parameterName) {
		if (typeof parameterValue === 'undefined' || parameterValue == null) {
			throw parameterName + "" parameter must be provided."";
		}
		return parameterValue;
	};

	pageHost.ii.registeredEvents = new Map();

	pageHost.ii.registerEvent = function(eventName) {
		pageHost.ii.assertArgNotNull(eventName, 'eventName');
		if (pageHost.ii.registeredEvents.has(eventName)) {
			throw ""Event "" + eventName + "" is already registered."";
		}
		var nameLower = eventName.toLowerCase();
		var newEvent = new pageHost.Event(eventName);
		pageHost.ii.registeredEvents.set(nameLower, newEvent);
		return newEvent;
	};

	pageHost.Event = function(name) {
		this.name = name;
		this.callbacks = [];
	};

	pageHost.Event.prototype.addListener = function(handler) {
		const index = this.callbacks.indexOf(handler);

		if (index === -1) {
			this.callbacks.push(handler);
		}
	};

	pageHost.Event.prototype.removeListener = function(handler) {
		hsv12Private.arrayRemoveItem(this.callbacks, handler);
	};

	pageHost.Event.prototype.raise = function(args) {
		for (var i = 0; i < this.callbacks.length; i++) {
			this.callbacks[i](args);
		}
	};

	pageHost.ii.getEvent = function(eventName) {
		var nameLower = eventName.toLowerCase();
		return pageHost.ii.registeredEvents.get(nameLower);
	};

	/* This function differs from pageHost.ii.addEvent in that that function
	 * is for DOM elements, while this is for subscriptions from client code. */
	pageHost.ii.addEventSubscription = function(eventName, handler) {
		pageHost.ii.assertArgNotNull(eventName, 'eventName');
		pageHost.ii.assertArgNotNull(handler, 'handler');

		var list = pageHost.ii.eventSubscribers[eventName] || [];
		list.add(handler);
		pageHost.ii.eventSubscribers[eventName] = list;
	};

	pageHost.ii.getMetaHandlerForNativeEvent = function(eventName) {
		var iBrowsePrefix = pageHost.configuration.IndustrialBrowserPrefix;
		var iBrowsePrefixLength = iBrowsePrefix.length;

		var eventNamePrefixed = eventName.indexOf(iBrowsePrefix) === 0;

		var metas = document.getElementsByTagName('meta');
		var i;
		for (i = 0; i < metas.length; i++) {
			var tagMatched = false;

			var metaEventName = metas[i].getAttribute('http-equiv');

			if (!metaEventName) {
				continue;
			}

			if (metaEventName === eventName) {
				tagMatched = true;
			} else if (!eventNamePrefixed) {
				if (metaEventName.indexOf(iBrowsePrefix) === 0) {
					if (metaEventName.indexOf(eventName) === iBrowsePrefix.length &&
						iBrowsePrefixLength + eventName.length === metaEventName.length) {
						tagMatched = true;
					}
				}
			}

			if (tagMatched) {
				var content = metas[i].getAttribute('content');
				return content;
			}
		}

		return null;
	};

	pageHost.ii.escapeScriptArgument = function(value) {
		return String(value).replace(/[\\'""`\r\n\u2028\u2029$<>]/g, function(c) {
			return '\\u' + ('0000' + c.charCodeAt(0).toString(16)).slice(-4);
		});
	};

	pageHost.ii.publishNativeEvent_HSV12 = function(eventName, argsInBase64) {
		if (!argsInBase64) {
			throw 'ArgumentNullException. argsInBase64 cannot be null.';
		}

		var argsJson = atob(argsInBase64);

		var args;
		if (typeof argsJson == 'object') {
			args = argsJson;
		} else {
			args = JSON.parse(argsJson);
		}

		//var eventName = args.EventName;

		if (!eventName) {
			throw 'EventName cannot be undefined';
		}

		eventName = eventName.trim();

		var nonMetaEvent = pageHost.ii.getEvent(eventName);
		if (nonMetaEvent) {
			nonMetaEvent.raise(args);
		}

		var metaHandler = pageHost.ii.getMetaHandlerForNativeEvent(eventName);

		if (!metaHandler) {
			if (args) {
				return args;
			}
			return false;
		}

		var isJavascript = false;
		var javascriptPrefix = 'javascript:';
		if (metaHandler.trim().toLowerCase().indexOf(javascriptPrefix) === 0) {
			metaHandler = metaHandler.substring(javascriptPrefix.length);
			isJavascript = true;
		}

		var replacedText = metaHandler;

		if (args) {
			/* Named arguments1 because of eslint parsing error. */
			var arguments1 = args.Arguments;

			if (arguments1) {
				var argsLength = arguments1.length;

				for (var i = 0; i < argsLength; i++) {
					var argument = isJavascript
						? pageHost.ii.escapeScriptArgument(arguments1[i])
						: arguments1[i];
					replacedText = replacedText.replace('%s', argument);
				}
			}
		}

		if (isJavascript) {
			eval(replacedText);
		} else {
			navigate(replacedText);
		}

		if (args) {
			return args;
		}

		return true;
	};

	pageHost.ii.scanning.scannerSymbologies = ['ALL_DECODERS', 'AUSTRALIA_POSTAL', 'CUECODE', 'PLANET', 'AZTEC',
		'D2OF1ATA', 'PLESSY', 'AZTECMESA', 'D2OF5', 'POSICODE', 'BOOKLAND', 'DATAMATRIX', 'POSTNET',
		'BRITISH_POSTAL', 'DUTCH_POSTAL', 'QRCODE', 'CANADA_POSTAL', 'EAN8', 'RSS14', 'CHINA_POSTAL',
		'EAN13', 'RSSEXPANDED', 'CODABAR', 'I2OF5', 'RSSLIMITED', 'CODABLOCK', 'JAPAN_POSTAL',
		'SIGNATURE', 'CODE11', 'KOREA_POSTAL', 'TELEPEN', 'CODE16K', 'MACROPDF', 'TLC39', 'CODE32',
		'MACROMICROPDF', 'TRIOPTIC39', 'CODE39', 'MAXICODE', 'UCC128', 'CODE49', 'MATRIX2OF5', 'UPCA',
		'CODE93', 'MICROPDF', 'UPCE', 'CODE128', 'MSI', 'UPCE0', 'COMPOSITE', 'OCR', 'UPCE1',
		'COUPONCODE', 'PDF417', 'WEBCODE'];

	pageHost.ii.scanning.scannerActionTypes = ['Enable', 'Resume', 'Disable', 'Suspend', 'AutoTab',
		'AutoEnter', 'AutoEnterAndTab', 'AutoTabAndEnter', 'NoAuto'];

	pageHost.ii.scanning.scannerMeta = [];

	pageHost.ii.scanning.setScannerStateAccordingToMetaTag = function() {
		var i;
		var symbologies = pageHost.ii.scanning.scannerSymbologies;
		var symbologiesLength = symbologies.length;

		var iBrowsePrefix = pageHost.configuration.IndustrialBrowserPrefix;
		var iBrowsePrefixLength = iBrowsePrefix.length;

		var scannerPrefix = 'Scanner_';
		var scannerPrefixLength = scannerPrefix.length;
		var scannerActionTypes = pageHost.ii.scanning.scannerActionTypes;
		var scannerActionTypesLength = scannerActionTypes.length;

		var metas = document.getElementsByTagName('meta');
		var scannerMetas = pageHost.ii.scanning.scannerMeta;

		var j;
		for (i = 0; i < metas.length; i++) {
			var tagMatched = false;
			var metaEvent = metas[i];
			var metaEventName = metaEvent.getAttribute('http-equiv');

			if (!metaEventName) {
				continue;
			}

			if (metaEventName.indexOf(iBrowsePrefix) === 0) {
				metaEventName = metaEventName.substring(iBrowsePrefixLength);
			}

			for (j = 0; j < scannerActionTypesLength; j++) {
				var actionType = scannerActionTypes[j];
				if (metaEventName === actionType) {
					tagMatched = true;

					var scannerItem = {};
					scannerItem.Action = metaEventName;
					scannerItem.Content = metaEvent.getAttribute('content');
					scannerMetas.push(scannerItem);
					break;
				}
			}

			if (tagMatched) {
				continue;
			}

			if (metaEventName.indexOf(scannerPrefix) === 0) {
				metaEventName = metaEventName.substring(scannerPrefixLength);
			}

			for (j = 0; j < symbologiesLength; j++) {
				var symbology = symbologies[j];
				if (metaEventName === symbology) {
					tagMatched = true;

					var symbologyItem = {};
					symbologyItem.Action = metaEventName;
					symbologyItem.Content = metaEvent.getAttribute('content');
					scannerMetas.push(symbologyItem);
					break;
				}
			}
		}
	};

	function receiveScanDataForKeyboardWedge_HSV12(argsJson) {
		var args;
		try {
			if (typeof argsJson == 'object') {
				args = argsJson;
			}
			else {
				args = JSON.parse(argsJson);
			}
		}
		catch (ex) {
			pageHost.Debug('receiveScanDataForKeyboardWedge_HSV12: Exception raised when parsing argsJson. ' + argsJson, ex);
			return;
		}

		if (!args || !args.text) {
			return;
		}

		//string.Format( {{ \ BarcodeData\ : \ {0}\ , \ SourceScanner\ : \ {1}\ , \ Symbology\ : {2}, \ Timestamp\ : \ {3}\ , \ BarcodeLength\ : \ {4}\ , \ KeyboardWedgeEnabled\  : {5}, \ MoveToNextField\  : {6} }} ,

		//barcode data, source scanner name, symbology type, time stamp, and barcode length, KeyboardWedgeEnabled, MoveToNextField

		var element = document.activeElement;

		if (!element) {
			return;
		}

		element = document.activeElement;

		if (!element || !element.tagName || (element.tagName.toLowerCase() !== 'input'
			|| (element.type !== 'text' && element.type !== 'number' && element.type !== 'url' && element.type !== 'search'))
			&& element.tagName.toLowerCase() !== 'textarea') {
			return;
		}

		if (args.populationMethod !== 1 /* != SetText */) {
			if (args.populationMethod === 2 /* Emulate keyboard */) {
				if (args.insertMode === 0 /* Replace */) {
					if (element.tagName.toLowerCase() === 'textarea') {
						element.textContent = """";
					} else {
						element.value = """";
					}
				} else if (args.insertMode === 1 /* Append */) {
					hsv12Private.moveCaretToEnd(element);
				} else if (args.insertMode === 2 /* Prepend */) {
					hsv12Private.moveCaretToStart(element);
				}
			} else {
				return;
			}
		}
		else { /* == SetText */
			var newText = args.text;
			var newIndex = newText.length || 0;

			//alert(""""|"""" + newText + """"|"""");
			if (element.tagName.toLowerCase() === 'textarea') {
				if (args.insertMode === 1) { /* Append */
					element.textContent = element.textContent + newText;
					newIndex = element.textContent.length;
				}
				else if (args.insertMode === 2) { /* Prepend */
					element.textContent = newText + element.textContent;
				}
				else { /* Replace */
					element.textContent = newText;
					newIndex = element.textContent.length;
				}
			}
			else {
				if (args.insertMode === 1) { /* Append */
					element.value = element.value + newText;
					newIndex = element.value.length;
				}
				else if (args.insertMode === 2) { /* Prepend */
					element.value = newText + element.value;
				}
				else { /* Replace */
					element.value = newText;
					newIndex = element.value.length;
				}
			}

			hsv12Private.moveCaretToCharacterIndex(element, newIndex);
		}

		if (args.moveToNextField) {
			pageHost.ii.jumpToNextTextField();
		}
	}

	pageHost.ii.jumpToNextTextField = function() {
		var element = document.activeElement;

		if (!element) {
			return false;
		}

		var fieldArray = document.getElementsByTagName('*');

		var arrayLength = fieldArray.length;
		var i;
		var selectNext = false;
		var nextField;
		var tagName;

		for (i = 0; i < arrayLength; i++) {
			var current = fieldArray[i];

			if (selectNext) {
				tagName = current.tagName.toLowerCase();
				if (tagName === 'textarea' || (tagName === 'input' && current.type === 'text')) {
					nextField = current;
					break;
				}
			}

			if (current === element) {
				selectNext = true;
			}
		}

		if (nextField) {
			nextField.focus();

			return true;
		}

		return false;
	};

	pageHost.ii.addEvent = function(obj, evt, backcall, useCapture) {
		if (!obj.addEventListener) {
			obj.attachEvent(evt, backcall);
		} else if (useCapture != null) {
			obj.addEventListener(evt.substring(2), backcall, useCapture);
		} else {
			if (document.all) {
				obj.attachEvent(evt, backcall);
			} else {
				obj.addEventListener(evt.substring(2), backcall);
			}
		}
	};

	pageHost.ii.getMetaElements = function() {
		var metas = document.getElementsByTagName('meta');
		var metaItems = [];
		var i;
		for (i = 0; i < metas.length; i++) {
			var metaElement = metas[i];

			var metaItem = {};
			metaItem.Content = metaElement.getAttribute('content');
			metaItem.Action = metaElement.getAttribute('http-equiv');
			metaItems.push(metaItem);
		}

		return metaItems;
	};

	pageHost.ii.variables.onReadySubscribers = [];
	pageHost.ii.initialized = false;

	pageHost.ii.initialize = function() {
		if (pageHost.ii.initialized) {
			return;
		}
		pageHost.ii.initialized = true;

		/* Initialize */
		pageHost.ii.scanning.setScannerStateAccordingToMetaTag();
		notifyHsv12('ScannerMeta', pageHost.ii.scanning.scannerMeta);

		var metaItemsArray = pageHost.ii.getMetaElements();
		var metaJsonString = JSON.stringify(metaItemsArray);
		notifyHsv12('MetaElements', metaJsonString);

		pageHost.ii.variables.onReadySubscribers.forEach(function(item) {
			item.call();
		});
	};
	
	pageHost.ii.addEvent(document, 'onreadystatechange', function() { pageHost.ii.handleDocumentStateChanged(); });

	pageHost.ii.getResult = function(methodName,
		parameter1,
		parameter2,
		parameter3,
		parameter4,
		parameter5,
		parameter6,
		parameter7) {
		if (typeof methodName === 'undefined' || methodName == null) {
			throw ""methodName parameter must be provided."";
		}
		var arg = {};
		arg.MethodName = methodName;
		arg.Parameter01 = parameter1;
		arg.Parameter02 = parameter2;
		arg.Parameter03 = parameter3;
		arg.Parameter04 = parameter4;
		arg.Parameter05 = parameter5;
		arg.Parameter06 = parameter6;
		arg.Parameter07 = parameter7;
		var requestJson = hsv12Private.ConvertToJson(arg);
		var response = pageHostInternal.GetResult(requestJson);
		var exceptionPrefix = '78127174F52D4B9B90C84A4FD914C2F9';
		var nonJsonPrefix = 'B982AD5438684C3EADA70E132E0EE8D8';

		if (response != null && (typeof response === 'string' || response instanceof String)) {
			if (response.startsWith(exceptionPrefix)) {
				/* Exception result. */
				var exceptionSegment = response.substring(exceptionPrefix.length);
				var exceptionObject = mainScript.ConvertFromJson(exceptionSegment);
				throw exceptionObject.Message;
			} else if (response.startsWith(nonJsonPrefix)) {
				return response.substring(nonJsonPrefix.length);
			}
		}

		var result = mainScript.ConvertFromJson(response);
		return result;
	};


	pageHost.ii.handleDocumentStateChanged = function() {
		if (window.document.readyState === 'complete') {
			pageHost.ii.initialize();
		}
	};

	if (window.document.readyState === 'complete') {
		pageHost.ii.handleDocumentStateChanged();
		pageHost.ii.initialize();
	}

	pageHost.ii.getExceptionObject = function() {
		try {
			throw Error('');
		} catch (err) {
			return err;
		}
	};

	pageHost.ii.getCallerInfo = function(depth) {
		if (typeof depth == 'undefined') {
			depth = 0;
		}
		var exception = pageHost.ii.getExceptionObject();
		var stackLines = exception.stack.split(""\n"");
		var lineIndex = -1;
		for (var i = 0; i < stackLines.length; i++) {
			if (stackLines[i].indexOf('pageHost.ii.getCallerInfo') > -1) {
				lineIndex = i;
				break;
			}
		}

		if (lineIndex < 0) {
			return {};
		}

		var callerLine = stackLines[lineIndex + 1 + depth];

		/* callerLine looks like this: 
		 *   at TestWriteLog (http://192.168.1.135/:395:18)
		 */

		//var regex = new RegExp('^\s*at (?<function>\w+)\s+\((?<url>.*):(?<line>\d+):(?<position>\d+)\)\s*$');
		var regex = /^\s*at (\w+)\s+\((.*):(\d+):(\d+)\)\s*$/gm;
		var matchArray = regex.exec(callerLine);

		var result = {};

		if (matchArray != null && matchArray.length > 4) {
			result.functionName = matchArray[1];
			result.url = matchArray[2];
			result.lineNumber = matchArray[3];
			result.position = matchArray[4];
		}

		return result;
	};

	pageHost.ii.log.writeLog = function (level, message, error, callStackOffset) {
		if (!callStackOffset) {
			callStackOffset = 0;
		}

		var callerInfo = pageHost.ii.getCallerInfo(1 + callStackOffset);

		var lineNumber = callerInfo.lineNumber;
		var url = window.location.href;
		var fileName = callerInfo.url;
		var functionName = callerInfo.functionName;
		return pageHost.ii.getResult(""log.writeLog"", level, message, error, fileName, lineNumber, functionName);
	};

	pageHost.ii.appendJSToBody = function(jsInBase64) {
		if (!jsInBase64) {
			throw ""ArgumentNullException. jsInBase64 cannot be null."";
		}

		var js = atob(jsInBase64);
		var script = document.createElement(""script"");
		script.type = ""text/javascript"";
		script.text = js;
		document.body.appendChild(script);
	}
}";
        }
    }
}
