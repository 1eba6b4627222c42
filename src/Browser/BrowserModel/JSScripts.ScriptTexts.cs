using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;


namespace Lanrabex.Browser.BrowserModel
{
	partial class JSScripts
	{
		/// <summary>
		/// Everything sits inside if (!hsv12Private), so running the script again keeps the
		/// existing state object and handlers. The host asks the page for values through
		/// makePromise, which stores resolve and reject under a random base-36 key and passes that
		/// key to pageHost.ii.getResult. The host answers by calling handlePromiseCallback with
		/// base64 JSON holding the key, a result or an error; an unknown or already-settled key is
		/// ignored. Each report goes through FormatNotificationMessage_HSV12: ('link', ['a b',
		/// 'x']) gives '${link}a%20b|x', and an empty item still leaves its '|'. HandleLoaded_HSV12
		/// retries every second until document.body exists, then Initialize_HSV12 runs only once.
		/// </summary>
		public static readonly string mainscript = @"
/*eslint eqeqeq: [""error"", ""smart""]*/
/*eslint no-eq-null: ""off""*/
/*eslint no-inner-declarations: ""off""*/
/*eslint no-extra-boolean-cast: ""off""*/

var wp_HSV12 = false;
var HostScaleFactor_HSV12 = 1.6;
var hsv12Private;
var gestureHandler_HSV12;
var heldElement_HSV12;

if (!hsv12Private) {
	hsv12Private = {};
	hsv12Private.VideoCount_HSV12 = 20;
	hsv12Private.IsPreventDefault_HSV12 = false;
	hsv12Private.ScrollDetectionEnabled_HSV12 = false;
	hsv12Private.lastUrl = '';
	hsv12Private.wp81OrGreater = false;
	hsv12Private.Constants = {};
	hsv12Private.Constants.ApiNotification = ""Api"";
	hsv12Private.Constants.decodeJsonInBase64Prefix = ""EED0F6CB887C4CBF818D1D332FF012A6"";

	/* Polyfills */
	if (!String.prototype.startsWith) {
		String.prototype.startsWith = function (searchString, position) {
			position = position || 0;
			return this.indexOf(searchString, position) === position;
		};
	}
	/* End Polyfills */

	function SetBrowserVersion_HSV12(platform, versionNumber) {
		if (platform === 'Windows Phone' && versionNumber != null && versionNumber.indexOf('8.1') === 0) {
			hsv12Private.wp81OrGreater = true;
		}
		//alert(hsv12Private.wp81OrGreater + '');
	}

	hsv12Private.arrayRemoveItem = function(array, element) {
		const index = array.indexOf(element);

		if (index !== -1) {
			array.splice(index, 1);
		}
	};


	var generatePromiseKey = function(resolve, reject) {
		var key = Math.random().toString(36).substr(2, 9);
		return key;
	};

	var promiseCounter = 0;
	var promiseMap = new Map();

	hsv12Private.registerPromise = function(resolve, reject) {
		var key = generatePromiseKey();
		promiseMap.set(key, { resolve: resolve, reject: reject });
		return key;
	};

	hsv12Private.handlePromiseCallback = function(argsInBase64) {
		var argsAsjson = atob(argsInBase64);
		var args = JSON.parse(argsAsjson);
		var key = args.key;
		var promise = promiseMap.get(key);
		if (!promise) {
			return;
		}
		promiseMap.delete(key);

		var result = args.result;

		/* Here we test if the result was serialized seperately from the promise args. */
		if (args.resultDoubleEncoded) {
			var resultJson = atob(result);
			result = JSON.parse(resultJson);
		}

		var error = args.error;

		if (error) {
			promise.reject(error);
		} else {
			promise.resolve(result);
		}
	};

	hsv12Private.makePromise = function(functionKey, p1, p2, p3, p4, p5, p6, p7) {
		return new Promise(function(resolve, reject) {
			var key = hsv12Private.registerPromise(resolve, reject);
			pageHost.ii.getResult(functionKey, key, p1, p2, p3, p4, p5, p6, p7);
		});
	};

	hsv12Private.ConvertToJson = function (content) {
		return JSON.stringify(content);
	}

	hsv12Private.ConvertFromJson = function (text) {
		var result;
		if (typeof text === 'object') {
			result = text;
		}
		else {
			result = JSON.parse(text);
		}
		return result;
	}

	function AddEvent_HSV12(obj, evt, backcall, useCapture) {
		if (!obj.addEventListener) {
			obj.attachEvent(evt, backcall);
		}
		else if (useCapture != null) {
			obj.addEventListener(evt.substring(2), backcall, useCapture);
		}
		else {
			if (document.all) {
				obj.attachEvent(evt, backcall);
			}
			else {
				obj.addEventListener(evt.substring(2), backcall);
			}
		}
	}

	function Debug_HSV12(message, ex) {
		if (ex) {
			notifyHsv12('DebugLog', message + '   ' + JSON.stringify(ex));
		}
		else {
			notifyHsv12('DebugLog', message);
		}
	}

	function SetConfirmedState_HSV12(confirmed) {
		var booleanValue = confirmed && (confirmed === 'true' || confirmed === true);
		hsv12Private.ConfirmedInApp_HSV12 = booleanValue;
	}

	function SetCookiesEnabled_HSV12(enabled) {
		//		try
		//		{
		//			if (!enabled || enabled == 'false')
		//			{
		//				hsv12Private.CookieGetter = document.cookie.__lookupGetter__;
		//				hsv12Private.CookieSetter = document.cookie.__lookupSetter__;
		//				if (!document.__defineGetter__)
		//				{
		//					Object.defineProperty(document, 'cookie', {
		//						get: function () { return ''; },
		//						set: function () { return true; },
		//					});
		//				}
		//				else
		//				{
		//					document.__defineGetter__('cookie', function () { return ''; });
		//					document.__defineSetter__('cookie', function () { });
		//				}
		//			}
		//			else
		//			{
		//				if (hsv12Private.CookieGetter != undefined && hsv12Private.CookieSetter != undefined)
		//				{
		//					if (!document.__defineGetter__)
		//					{
		//						Object.defineProperty(document, 'cookie', {
		//							get: hsv12Private.CookieGetter,
		//							set: hsv12Private.CookieSetter,
		//						});
		//					}
		//					else
		//					{
		//						document.__defineGetter__('cookie', hsv12Private.CookieGetter);
		//						document.__defineSetter__('cookie', hsv12Private.CookieSetter);
		//					}
		//				}
		//			}
		//		}
		//		catch (e)
		//		{
		//			Debug_HSV12('Unable to set cookies enabled state to: ' + enabled + '  ' + e);
		//		} 
	}


	function FindAncestorOrSelf_HSV12(item, tagName) {
		var tag = item.tagName.toLowerCase();
		if (tag === tagName) {
			return item;
		}
		else if (!item.parentElement) {
			return null;
		}

		return FindAncestorOrSelf_HSV12(item.parentElement, tagName);
	}

	function HandleContextMenu_HSV12(item) {
		var linkItem = FindAncestorOrSelf_HSV12(item, 'a');
		var imageItem = FindAncestorOrSelf_HSV12(item, 'img');
		var notifyOutput = 'ContextMenu ';

		if (linkItem) {
			if (linkItem.href) {
				var linkUrl = UrlCombine_HSV12(GetLocationHref_HSV12(), linkItem.href);
				notifyOutput += 'link=' + encodeURIComponent(linkUrl) + ';';
			}
		}

		if (imageItem) {
			if (imageItem.src) {
				var imageUrl = UrlCombine_HSV12(GetLocationHref_HSV12(), imageItem.src);
				notifyOutput += 'image=' + encodeURIComponent(imageUrl) + ';';
			}
		}

		if (notifyOutput !== 'ContextMenu ') {
			window.external.notify(notifyOutput);
		}
		else {
			window.external.notify('NoContextMenu');
		}
	}

	function HandleGesture_HSV12(evt) {
		if (!evt) {
			return;
		}

		if (evt.type === 'MSPointerDown') {
			heldElement_HSV12 = evt.srcElement;
			if (!gestureHandler_HSV12) {
				try {
					gestureHandler_HSV12 = new MSGesture();
				} catch (ex) {
					Debug_HSV12('Unable to initialize gestureHandler_HSV12.', ex);
				}

				if (gestureHandler_HSV12) {
					gestureHandler_HSV12.target = document.body;
				}
			}

			if (gestureHandler_HSV12) {
				gestureHandler_HSV12.addPointer(evt.pointerId);
			}
			return;
		}
		else if (evt.type === 'MSGestureHold') {
			if (heldElement_HSV12) {
				HandleContextMenu_HSV12(heldElement_HSV12);
				heldElement_HSV12 = null;
			}
		}
	}

	function AttachTouchEvent_HSV12() {
		try {
			document.addEventListener('MSGestureHold', HandleGesture_HSV12, false);
			document.addEventListener('MSPointerDown', HandleGesture_HSV12, false);
		}
		catch (ex) {
			Debug_HSV12('Unable to add event listeners to document.', ex);
		}
	}

	function HandleLoaded_HSV12() {
		hsv12Private.IsStop_HSV12 = false;
		if (hsv12Private.IEMobile_HSV12) {
			window.alert = Alert_HSV12;
			window.confirm = Confirm_HSV12;
		}

		String.prototype.Trim_HSV12 = function () {
			return this.replace(/^(\s|[ ])+|(\s|[ ])+$/g, '');
		};

		if (String.prototype.trim == null) {
			String.prototype.trim = String.prototype.Trim_HSV12;
		}

		if (!!document.body) {
			Initialize_HSV12();
		}
		else {
			setTimeout(HandleLoaded_HSV12, 1000);
		}
	}

	function GetPressAnchorUrl_HSV12() {
		if (!!hsv12Private.MenuSrcElement_HSV12) {
			var anc = SearchElementUpper_HSV12(hsv12Private.MenuSrcElement_HSV12, 'A');
			if (!!anc && !!anc.href) {
				var mouseUpUrl = anc.href;
				return mouseUpUrl;
			}
		}
		return '';
	}

	function GetContextMenuInfo_HSV12(eleSrc, x, y) {
		var ele = eleSrc;
		var ctrls = ['INPUT', 'BUTTON', 'TEXTAREA', 'SELECT', 'AUDIO'];
		if (IsControl_HSV12(ele, ctrls, false)) {
			return;
		}
		
		var arr = new Array();
		
		if (!ele || !ele.tagName) {
			return false;
		}

		{
			var arrayCounter = 0;
			var nodeName = ele.tagName.toLowerCase();
			if (nodeName === 'video') {
				arr[arrayCounter++] = 'video';
				debugger;

				var rootSrc = ele.src;
				if (rootSrc && rootSrc.length > 0) {
					arr[arrayCounter++] = rootSrc;
				}

				var children = ele.children;
				
				for (var i = 0; i < children.length; i++) {
					var child = children[i];
					var childName = child.nodeName;
					if (childName && childName.toLowerCase() === 'source') {
						var srcAttribute = child.src;
						if (srcAttribute && srcAttribute.length > 0) {
							arr[arrayCounter++] = srcAttribute;
						}
					}
				}
				return arr;
			}
		}

		ele = SearchElementUpper_HSV12(eleSrc, 'A');
		var bound;

		if (!ele || !GetIsLink_HSV12(ele)) {
			bound = eleSrc.getBoundingClientRect();
			arr[0] = '';
			arr[1] = '';
		}
		else {
			bound = ele.getBoundingClientRect();
			arr[0] = ele.href;
			var aText = ele.innerText;
			if (!aText) {
				arr[1] = '';
			}
			else {
				arr[1] = aText;
			}
		}

		var factor = GetZoomFactor_HSV12();
		arr[2] = x * factor[0];
		arr[3] = y * factor[1];

		hsv12Private.CurrentContextMenuSelectedImageElm_HSV12 = null;
		var img = SearchElementUpper_HSV12(eleSrc, 'IMG');
		if (!!img) {
			var imgSrc;
			if (img.getAttribute('src')) {
				imgSrc = img.src;
			}
			if (!imgSrc && hsv12Private.NoImageUrl_HSV12 && !!img.attributes.s) {
				imgSrc = img.attributes.s.value;
			}
			if (!!imgSrc && imgSrc.length > 0) {
				arr[4] = imgSrc;

				if (!!img.title && img.title.length > 0) {
					arr[5] = img.title;
				}
				else if (!!img.alt && img.alt.length > 0) {
					arr[5] = img.alt;
				}
				else {
					arr[5] = '';
				}

				arr[7] = (!hsv12Private.NoImageUrl_HSV12 || !!img.getAttribute('src'));
				if (!arr[7]) {
					hsv12Private.CurrentContextMenuSelectedImageElm_HSV12 = img;
				}
			}
		}
		else {
			if (eleSrc) {
				var style = window.getComputedStyle(eleSrc, false);

				if (eleSrc.style && eleSrc.style.background && eleSrc.style.background.url) {
					arr[4] = eleSrc.style.background && eleSrc.style.background.url;
					arr[5] = '';
					arr[7] = '';
				}
				else if (style && style.background && style.background.url) {
					arr[4] = eleSrc.style.background && eleSrc.style.background.url;
					arr[5] = '';
					arr[7] = '';
				}
				else {
					style = eleSrc.currentStyle || window.getComputedStyle(eleSrc, false);
					var bi = style.backgroundImage.slice(5, -2);
					arr[4] = bi;
					arr[5] = '';
					arr[7] = '';
				}
			}
		}

		if (arr.length < 8) {
			arr[4] = '';
			arr[5] = '';
			arr[7] = '';
		}

		var selTxt = eleSrc.innerText;
		if (!selTxt) {
			selTxt = '';
		}
		arr[6] = selTxt;
		return arr;
	}

	function OnContextMenu_HSV12(eleSrc, x, y) {
		var arr = GetContextMenuInfo_HSV12(eleSrc, x, y);
		notifyHsv12('ContextMenu', arr);
	}

	function AutoContextMenu_HSV12() {
		hsv12Private.MenuSrcElement_HSV12 = event.srcElement;
		OnContextMenu_HSV12(hsv12Private.MenuSrcElement_HSV12, event.clientX, event.clientY);
	}

	function SetAnchorVisitedColor_HSV12() {
		var ele = SearchElementUpper_HSV12(hsv12Private.MenuSrcElement_HSV12, 'A');
		if (!ele || !GetIsLink_HSV12(ele)) {
			return;
		}
		SetFontColorDeeply_HSV12(ele, '#7D0084');
	}

	function HtmlClick_HSV12() {
		if (hsv12Private.IsMouseDown_HSV12) {
			hsv12Private.IsMouseDown_HSV12 = false;
		}
		if (hsv12Private.IsHold_HSV12 === true) {
			return;
		}
		hsv12Private.EventSrcElement_HSV12 = event.srcElement;
		var ele = event.srcElement;
		if (!ele || !ele.tagName) {
			return;
		}

		var eleA = SearchElementUpper_HSV12(ele, 'A');

		if (!!eleA && eleA.tagName.toLowerCase() === 'a') {
			if (GetIsSupportProtocolScheme_HSV12(eleA)) {
				window.event.cancelBubble = true;
				notifyHsv12('scheme', eleA.href);
				return false;
			}
			else if (GetIsLink_HSV12(eleA) && ele.innerText != null) {
				NotifyOfScrollOffset_HSV12();
				notifyHsv12('link', [eleA.href, ele.innerText]);
				return;
			}
		}

		if (GetIsFileInput_HSV12(event.srcElement)) {
			FileClick_HSV12(event);
		}

		if (!wp_HSV12) {
			var factor = GetZoomFactor_HSV12();
			var pnt = [
				event.clientX * factor[0],
				event.clientY * factor[1]
			];
			notifyHsv12('HtmlClick', pnt);
		}
	}


	function PopulateAllForms_HSV12(formsJson) {
		var formsData;
		if (typeof formsJson == 'object') {
			formsData = formsJson;
		}
		else {
			formsData = JSON.parse(formsJson);
		}

		var formData;
		var formEles = document.getElementsByTagName('form');
		var form;

		var forms = formsData.Forms;
		var formCount = forms.length;

		var i = 0;

		try {
			for (i = 0; i < formEles.length; i++) {
				form = formEles[i];

				for (var j = 0; j < formCount; j++) {
					formData = forms[j];
					if (PopulateForm_HSV12(form, formData)) {
						break;
					}
				}
			}
		}
		catch (err) {
			notifyHsv12('DebugLog', 'PopulateAllForms_HSV12 ' + i + ';' + JSON.stringify(err));
		}

		if (!window.frames || window.frames.length === 0) {
			return;
		}

		for (i = 0; i < window.frames.length; i++) {
			try {
				formEles = window.frames[i].document.getElementsByTagName('form');
				if (formEles != null && formEles.length > 0) {
					for (var k = 0; k < formEles.length; k++) {
						form = formEles[k];

						for (var m = 0; m < formCount; m++) {
							formData = forms[m];
							if (PopulateForm_HSV12(form, formData)) {
								break;
							}
						}
					}
				}
			}
			catch (e) {
				if (e.description !== 'Permission denied') {
					notifyHsv12('DebugLog', 'PopulateAllForms_HSV12 frames ' + i + ';' + e);
				}
			}
		}
	}

	function PopulateForm_HSV12(form, formData) {
		var formAction;

		if (form.attributes.action) {
			formAction = form.attributes.action.value;
		}
		else {
			formAction = '';
		}

		formAction = UrlCombine_HSV12(GetLocationHref_HSV12(), formAction);

		var markIndex;

		if (!!formAction && (markIndex = formAction.indexOf('?')) > -1) {
			formAction = formAction.substring(0, markIndex);
		}

		//var fieldNames = top.GetFieldNamesForForm_HSV12(form);

		//var savedFieldNames = decodeURIComponent(formData.FieldNames);
		//if (savedFieldNames != fieldNames)
		//{
		//	return false;
		//}

		var formDataAction = decodeURIComponent(formData.Action);

		//window.external.notify('${DebugLog}  formDataAction: ' + formDataAction + '  \r\n  formAction: ' + formAction);

		if (formDataAction === formAction
			|| (formDataAction && formAction && formDataAction.toLowerCase() === 'https://login.live.com/ppsecure/post.srf'
					&& formAction.toLowerCase() === 'https://login.live.com/login.srf')) {
			if (top.PopulateFormCore_HSV12(form, formData)) {
				return true;
			}
		}

		return false;
	}

	function PopulateFormCore_HSV12(form, formData) {
		var container = form;

		var inputs = container.getElementsByTagName('input');
		if (!inputs || inputs.length < 1) {
			return false;
		}

		var passwordValue;
		var nameValue;
		var field;
		var fieldType;
		var fields = formData.Fields;
		for (var i = 0; i < fields.length; i++) {
			field = fields[i];
			fieldType = decodeURIComponent(field.Type);

			if (fieldType === 'password') {
				passwordValue = decodeURIComponent(field.Value);

				if (nameValue) {
					break;
				}
			}
			else if (fieldType === 'text' || fieldType === 'email') {
				nameValue = decodeURIComponent(field.Value);

				if (passwordValue) {
					break;
				}
			}
		}

		if (!passwordValue) {
			return false;
		}

		var pwdIndex = -1;
		for (var ii = inputs.length - 1; ii > -1; ii--) {
			var inputType = inputs[ii].type;
			if (inputType === 'password') {
				pwdIndex = ii;
				inputs[ii].value = passwordValue;

				if (!nameValue) {
					break;
				}
			}
			else if ((inputType === 'text' || inputType === 'email') && pwdIndex !== -1 && !GetIsFileInput_HSV12(inputs[ii])) {
				inputs[ii].value = nameValue;
				break;
			}
		}
		return true;
	}

	function HandleFormSubmission_HSV12(form) {
		if (!top.hsv12Private.HasSumbited_HSV12) {
			top.hsv12Private.HasSumbited_HSV12 = true;

			var a = new Array();
			if (GetIsFormPost_HSV12(form)) {
				a[0] = 'POST';
			}
			else {
				a[0] = 'GET';
			}
			if (!hsv12Private.FormAction_HSV12 || hsv12Private.FormAction_HSV12.length === 0) {
				if (!!form.attributes.action && !!form.attributes.action.value) {
					a[1] = form.attributes.action.value;
				}
				else {
					a[1] = '';
				}
			}
			else {
				a[1] = hsv12Private.FormAction_HSV12;
			}
			delete hsv12Private.FormAction_HSV12;
			if (a[1] != null) {
				a[1] = a[1].replace(/^about:blank/, '');
			}
			a[1] = UrlCombine_HSV12(GetLocationHref_HSV12(), a[1]);
			a[2] = '';
			a[3] = '';
			var encType = null;
			var formAcceptCharsetAttr = form.attributes.getNamedItem('accept-charset');
			if (formAcceptCharsetAttr != null) {
				encType = formAcceptCharsetAttr.value;
			}
			if (!encType || encType.toLowerCase() === 'unknown') {
				if (!!self.document.charset) {
					encType = self.document.charset;
				}
				else {
					encType = self.document.characterSet;
				}
			}
			if (!encType) {
				a[4] = 'UTF-8';
			}
			else {
				a[4] = encType.toUpperCase();
			}

			var container = form;

			var inputs = container.getElementsByTagName('input');

			var passwordCount = 0, passwordIndex = -1, passwordValue = '', nameValue = '';
			if (!!inputs && inputs.length > 0) {
				for (var ii = inputs.length - 1; ii > -1; ii--) {
					var inputType = inputs[ii].type;
					if (inputType === 'password') {
						passwordCount++;
						if (!!inputs[ii].name && inputs[ii].name.length > 0) {
							passwordIndex = ii;
							passwordValue = inputs[ii].value;
						}
					}
					else if ((inputType === 'text' || inputType === 'email') && passwordIndex !== -1
						&& !!inputs[ii].name && inputs[ii].name.length > 0
						&& !GetIsFileInput_HSV12(inputs[ii]) && !nameValue) {
						nameValue = inputs[ii].value;
					}
				}
			}

			if (passwordCount === 1 && !!nameValue && nameValue.length > 0) {
				a[5] = 'true';
				a[6] = nameValue;
				a[7] = passwordValue;
			}
			else {
				a[5] = 'false';
				a[6] = '';
				a[7] = '';
			}
			a[8] = top.GetFieldNamesForForm_HSV12(form);
			var items = top.GetFormData_HSV12(form, false, true, false);
			a[9] = items.length;
			if (items.length > 0) {
				a = a.concat(items);
			}
			var files = top.GetFileData_HSV12(form);
			a[a.length] = files.length;
			if (files.length > 0) {
				a = a.concat(files);
			}
			top.NotifyOfScrollOffset_HSV12();
			top.notifyHsv12('Form', a);

			window.setTimeout(top.ResetPostVariable_HSV12, 1400);
		}
		return true;
	}

	function Alert_HSV12(msg) {
		notifyHsv12('Alert', msg != null ? msg.toString() : 'null');
	}

	function Confirm_HSV12(msg) {
		hsv12Private.ConfirmedInApp_HSV12 = false;
		notifyHsv12('Confirm', msg.toString());
		var confirmResult = hsv12Private.ConfirmedInApp_HSV12;
		delete hsv12Private.ConfirmedInApp_HSV12;
		return confirmResult;
	}

	function AddSpaceAtEndOfPage_HSV12() {
		try {
			var spacer = document.createElement('div');
			spacer.style.height = '54px';
			//spacer.style.backgroundColor = '#333333';
			spacer.style.width = '100%';
			spacer.style.clear = 'both';
			spacer.innerHtml = '&nbsp;';

			document.body.appendChild(spacer);

			//Debug_HSV12('Added space to bottom of page.');
		}
		catch (ex) {
			Debug_HSV12('Unable to add spacer to bottom of page.', ex);
		}
	}

	function NotifyOfUrl_HSV12(token) {
		notifyHsv12('ReceiveUrl', [window.location.href.toString(), token]);
	}

	function HandleDocumentStateChanged_HSV12() {
		if (document.readyState === 'interactive') {
			//window.setTimeout('notifyHsv12(\'MaybeWml\')', 0);
		}

		else if (document.readyState === 'complete' && !hsv12Private.IsStop_HSV12) {
			hsv12Private.lastUrl = window.location.href;

			if (wp_HSV12) {
				var arr = new Array();
				arr[0] = document.readyState;
				arr[1] = document.title;

				var obj = document.getElementsByTagName('meta');
				for (var i = 0; i < obj.length; i++) {
					var str = obj[i].httpEquiv;
					if (str === 'refresh') {
						arr[2] = 'refresh';
					}
				}
				var notifyString = 'notifyHsv12(\'ReadyStateChanged\',\'' + arr + '\')';

				window.setTimeout(notifyString, 0);

				//window.setTimeout('AddSpaceAtEndOfPage_HSV12()', 0);	 	
			}
			else {
				window.setTimeout('notifyHsv12(\'ReadyStateChanged\',document.readyState)', 0);
			}
		}

		if (document.readyState === 'complete' && window.document.addEventListener == null) {
			DetectPostOfEachForm_HSV12(window.document);
		}
/*
		if (document.readyState == 'complete') {
			window.alert(""Document complete"");
			var bottomPadding = '100px';
			var footers = document.getElementsByTagName(""footer"");
			if (footers.length > 0) {
				footers[0].style.paddingBottom = bottomPadding;
				window.alert(""Added footer padding"");
			} else if (document.body) {
				document.body.style.paddingBottom = bottomPadding;
				window.alert(""Added body padding"");
			}			
		}
*/
	}

	function DetectPostWithEventListener_HSV12(doc) {
		top.AddEvent_HSV12(doc, 'onsubmit', top.DetectPost_OnSubmitHandler_HSV12, true);

		var formPrototype = /* doc.parentWindow.*/ HTMLFormElement.prototype;
		formPrototype.surfy_backup_submit = formPrototype.submit;
		formPrototype.submit = top.DetectPost_NewSubmit_HSV12;
	}

	function DetectPostOfEachForm_HSV12(doc) {
		var formElements = doc.getElementsByTagName('form');
		for (var i = 0; i < formElements.length; i++) {
			if (!!formElements[i].surfy_backup_submit) {
				continue;
			}

			if (formElements[i].onsubmit == null) {
				top.AddEvent_HSV12(formElements[i], 'onsubmit', function () {
					if (doc.parentWindow.event.returnValue !== false && doc.parentWindow.event.returnValue !== null) {
						top.HandleFormSubmission_HSV12(doc.parentWindow.event.srcElement);
					}
				});
			}
			else {
				top.DetectPost_ChangeOnSubmitHandler_HSV12(formElements[i], false);
			}
			formElements[i].surfy_backup_submit = formElements[i].submit;
			formElements[i].submit = DetectPost_NewSubmit_HSV12;
		}
	}

	function DetectPost_OnSubmitHandler_HSV12(evt) {
		var form = GetEventTarget_HSV12(evt);

		if (form.onsubmit == null) {
			AddEvent_HSV12(form, 'onsubmit', DetectPost_Form_OnSubmitHandler_HSV12, false);
		}
		else {
			top.DetectPost_ChangeOnSubmitHandler_HSV12(form, true);
		}
	}

	function DetectPost_Form_OnSubmitHandler_HSV12(evt) {
		if ((evt.target === evt.currentTarget) && !evt.defaultPrevented) {
			HandleFormSubmission_HSV12(evt.target);
		}
	}

	function DetectPost_NewSubmit_HSV12() {
		top.HandleFormSubmission_HSV12(this);
		this.surfy_backup_submit();
	}

	function DetectPost_ChangeOnSubmitHandler_HSV12(formElement, isRecover) {
		if (formElement.onsubmit != null) {
			var originOnSubmitHandler = formElement.onsubmit;

			formElement.onsubmit = function (evt) {
				if (evt == null) {
					evt = window.event;
				}

				var ret;
				try {
					if (!!formElement.attributes.action && !!formElement.attributes.action.value) {
						hsv12Private.FormAction_HSV12 = formElement.attributes.action.value;
					}
					ret = originOnSubmitHandler.call(formElement);
				}
				catch (e) {
					/* Ignore */
				}
				if (ret !== false && evt != null && evt.returnValue !== false && evt.returnValue != null) {
					top.HandleFormSubmission_HSV12(formElement);
				}
				if (isRecover) {
					formElement.onsubmit = originOnSubmitHandler;
				}
				return ret;
			};
		}
	}

	function PageDown_HSV12(width, height, isDown) {
		if (!document.body) {
			return 'false';
		}

		if (!hsv12Private.EventSrcElement_HSV12) {
			return 'false';
		}
		var typs = ['A', 'IMG', 'INPUT', 'BUTTON', 'TEXTAREA', 'SELECT', 'VIDEO', 'AUDIO'];
		if (IsControl_HSV12(hsv12Private.EventSrcElement_HSV12, typs, true)) {
			return 'false';
		}

		var left, top;
		left = GetScrollLeft_HSV12();
		top = GetScrollTop_HSV12();

		height = height * 0.9 / GetZoomFactor_HSV12()[1];

		if (isDown === 'true') {
			window.scrollTo(left, top + height);
		}
		else {
			window.scrollTo(left, top - height);
		}

		if (GetScrollTop_HSV12() !== top) {
			return 'true';
		}

		return 'false';
	}

	function ResetPostVariable_HSV12() {
		delete top.hsv12Private.HasSumbited_HSV12;
		top.notifyHsv12('ResetPostVariable');
	}

	function FormatNotificationMessage_HSV12(messageName, args) {
		if (args && typeof (args) == 'string') {
			return '${' + messageName + '}' + encodeURIComponent(args);
		}

		if (!args || args.length === 0) {
			return '${' + messageName + '}';
		}

		var body = new Array();
		body[0] = '${' + messageName + '}';

		var arg = '';
		for (var i = 0; i < args.length; i++) {
			arg = args[i] || """";
			arg = arg.toString();

			if (arg.length > 0) {
				body[body.length] = encodeURIComponent(arg);
			}

			if (i < args.length - 1) {
				body[body.length] = '|';
			}
		}

		return body.join('');
	}

	function Initialize_HSV12() {
		if (hsv12Private.Initialized_HSV12) {
			return;
		}

		//AttachTouchEvent_HSV12();

		hsv12Private.Keywords_HSV12 = [];
		hsv12Private.KEYWORD_IGNORE_LIST_HSV12 = [];

		var bodyBondingClientRect = document.body.getBoundingClientRect();
		hsv12Private.BodyBoundingRectLeft_HSV12 = bodyBondingClientRect.left;
		hsv12Private.BodyBoundingRectTop_HSV12 = bodyBondingClientRect.top;

		if (document.readyState === 'complete') {
			HandleDocumentStateChanged_HSV12();
		}
		AddEvent_HSV12(document, 'onreadystatechange', HandleDocumentStateChanged_HSV12);

		if (window.document.addEventListener != null) {
			DetectPostWithEventListener_HSV12(window.document);
		}
		else {
			DetectPostOfEachForm_HSV12(window.document);
		}

		if (!wp_HSV12) {
			var inputElements = document.getElementsByTagName('input');
			if (!!inputElements && inputElements.length > 0) {
				for (var i = 0; i < inputElements.length; i++) {
					if (IsInputSupportSIP_HSV12(inputElements[i].type)) {
						AddEvent_HSV12(inputElements[i], 'onfocus', TextboxFocus_HSV12);
					}
				}
			}

			var textareaEles = document.getElementsByTagName('textarea');
			if (!!textareaEles && textareaEles.length > 0) {
				for (var ti = 0; ti < textareaEles.length; ti++) {
					if (textareaEles[ti].readonly !== 'readonly') {
						AddEvent_HSV12(textareaEles[ti], 'onfocus', TextboxFocus_HSV12);
					}
				}
			}
		}

		SetFramesSubmit_HSV12(window);

		if (!wp_HSV12) {
			AddEvent_HSV12(document.documentElement, 'onclick', HtmlClick_HSV12);
			AddEvent_HSV12(document.body, 'oncontextmenu', AutoContextMenu_HSV12);
		}
		else {
			AddEvent_HSV12(document.body, 'onclick', HtmlClick_HSV12);
			AddEvent_HSV12(document.body, 'onmousedown', MouseDown_HSV12);
			AddEvent_HSV12(document.body, 'onmousemove', MouseMove_HSV12);
			AddEvent_HSV12(document.body, 'onmouseup', MouseUp_HSV12);
		}

		RepairPageSize_HSV12();

		hsv12Private.Initialized_HSV12 = true;
	}

	function MenuStartTimer_HSV12() {
		MenuStopTimer_HSV12();
		hsv12Private.MenuTimerId_HSV12 = window.setTimeout(MenuProcess_HSV12, 800);
	}

	function MenuStopTimer_HSV12() {
		if (typeof (hsv12Private.MenuTimerId_HSV12) != 'undefined') {
			window.clearTimeout(hsv12Private.MenuTimerId_HSV12);
		}
	}

	function MouseDown_HSV12() {
		hsv12Private.IsHold_HSV12 = false;
		hsv12Private.IsMouseDown_HSV12 = true;
		hsv12Private.MenuSrcElement_HSV12 = event.srcElement;
		MenuStartTimer_HSV12();
	}

	function MouseUp_HSV12() {
		hsv12Private.IsMouseDown_HSV12 = false;
		MenuStopTimer_HSV12();
	}

	function MouseMove_HSV12() {
		hsv12Private.IsMouseDown_HSV12 = false;
		MenuStopTimer_HSV12();
	}


	function MenuProcess_HSV12() {
		if (hsv12Private.IsMouseDown_HSV12 && hsv12Private.MenuSrcElement_HSV12 != null) {
			hsv12Private.IsHold_HSV12 = true;
			OnContextMenu_HSV12(hsv12Private.MenuSrcElement_HSV12, 0, 0);
		}
	}

	function GetIsInvalidPreread_HSV12(aStr) {
		return !aStr || aStr.length === 0 || aStr.length > 20;
	}

	function GetIsSupportProtocolScheme_HSV12(ele) {
		var href = ele.href;

		if (!!href && href.length > 0
			&& (href.indexOf('ext:') === 0 || href.indexOf('110') === 0 || href.indexOf('cmd:') === 0 || href.indexOf('wtai:') === 0
				|| href.toLowerCase().indexOf('ftp://') === 0 || href.toLowerCase().indexOf('flashget://') === 0
				|| href.toLowerCase().indexOf('thunder://') === 0 || href.toLowerCase().indexOf('ed2k://') === 0
				|| href.toLowerCase().indexOf('qqdl://') === 0)) {
			return true;
		}

		return false;
	}

	function GetIsLink_HSV12(ele) {
		var href = ele.href;
		if (!!href && href.length > 0 && href.lastIndexOf('#') !== href.length - 1 && href.indexOf('void(') === -1
			&& href.indexOf('JavaScript:') === -1 && href.indexOf('javascript:') === -1 && href.indexOf('about:blank') === -1) {
			return true;
		}
		return false;
	}

	function notifyHsv12(eventName, args) {
		var msg = top.FormatNotificationMessage_HSV12(eventName, args);
		pageHostInternal.Notify(msg);
//		if (top.hsv12Private.IEMobile_HSV12) {
//			window.external.notify(msg);
//		}
//		else {
//			top.alert(msg);
//		}
	}

	function SearchElementUpper_HSV12(ele, name) {
		if (!ele || ele.tagName.toUpperCase() === 'BODY') {
			return null;
		}
		if (ele.tagName.toUpperCase() === name) {
			return ele;
		}
		return SearchElementUpper_HSV12(ele.parentElement, name);
	}

	function SetFileValue_HSV12(file, value) {
		if (!hsv12Private.ClickedFileInput_HSV12) {
			return;
		}
		FileInputOptimize_HSV12(hsv12Private.ClickedFileInput_HSV12);
		hsv12Private.ClickedFileInput_HSV12.value = value;
		hsv12Private.ClickedFileInput_HSV12.file = file;
	}

	function FileButtonClick_HSV12(evt) {
		hsv12Private.ClickedFileInput_HSV12 = GetEventTarget_HSV12(evt).fileControl;
		if (GetIsFileInput_HSV12(hsv12Private.ClickedFileInput_HSV12)) {
			window.setTimeout('notifyHsv12(\'SelectFile\')', 0);
		}
	}

	function FileClick_HSV12(evt) {
		hsv12Private.ClickedFileInput_HSV12 = GetEventTarget_HSV12(evt);

		var ele = hsv12Private.ClickedFileInput_HSV12;
		if (!ele || !ele.tagName) {
			return;
		}
		var nodeName = ele.tagName.toUpperCase();

		if (GetIsFileInput_HSV12(hsv12Private.ClickedFileInput_HSV12)) {
			if (ele.type === 'file' && !!ele.readonly) {
				return;
			}

			var acceptField = evt.srcElement.accept;
			window.setTimeout('notifyHsv12(\'SelectFile\',\'' + acceptField + '\')', 0);

			return;
		}

		if (nodeName !== 'INPUT') {
			return;
		}
	}

	function RepairPageSize_HSV12() {
		if (document.documentElement.scrollHeight > 480) {
			return;
		}
		if (!document.doctype) {
			return;
		}
		var sysId = document.doctype.systemId;
		if (!sysId || sysId.indexOf('xhtml-mobile10.dtd') === -1) {
			return;
		}

		document.body.style.minHeight = '481px';
	}

	function TextboxFocus_HSV12(evt) {
		var focusTextbox = GetEventTarget_HSV12(evt);
		if (!focusTextbox) {
			return;
		}

		focusTextbox.select();
	}

	function IsEditMode_HSV12() {
		if (document.activeElement != null) {
			if (document.activeElement.tagName === 'INPUT' && IsInputSupportSIP_HSV12(document.activeElement.type)) {
				return 'true';
			}
			else if (document.activeElement.tagName === 'TEXTAREA') {
				return 'true';
			}
		}

		if (window.getSelection) {
			return (!window.getSelection().isCollapsed).toString();
		}
		else if (document.getSelection) {
			return (!document.getSelection().isCollapsed).toString();
		}
		else {
			return (document.selection.type === 'Text' && document.selection.createRange().text.length > 0).toString();
		}
	}

	function IsInputSupportSIP_HSV12(inputType) {
		if (inputType === 'text' || inputType === 'password' || inputType === 'email' || inputType === 'search' || inputType === 'tel' || inputType === 'url') {
			return true;
		}
		return false;
	}

	function SetAchorColor_HSV12(url, color) {
		if (!arguments[0]) {
			return;
		}
		var aEles = document.getElementsByTagName('a');
		if (!aEles || aEles.length === 0) {
			return '';
		}

		for (var i = 0; i < aEles.length; i++) {
			if (!!aEles[i].href && aEles[i].href === arguments[0]) {
				SetFontColorDeeply_HSV12(aEles[i], arguments[1]);
			}
		}
	}

	function SetFontColorDeeply_HSV12(ele, color) {
		try {
			if (!ele) {
				return;
			}
			ele.style.color = color;

			if (!ele.childNodes || ele.childNodes.length === 0) {
				return;
			}

			for (var i = 0; i < ele.childNodes.length; i++) {
				SetFontColorDeeply_HSV12(ele.childNodes[i], color);
			}
		}
		catch (err) {
			/* Ignore */
		}
	}

	function SetFramesSubmit_HSV12(win) {
		if (!win.frames || win.frames.length === 0) {
			return;
		}

		for (var i = 0; i < win.frames.length; i++) {
			try {
				if (win.frames[i].document.addEventListener != null) {
					top.DetectPostWithEventListener_HSV12(win.frames[i].document);
				}
				else {
					top.DetectPostOfEachForm_HSV12(win.frames[i].document);
				}
			}
			catch (err) {
				if (err.message !== 'Permission denied' && err.message !== 'Access is denied') {
					notifyHsv12('DebugLog', 'SetFramesSubmit_HSV12 ' + i + ';' + err.description + ';' + err.message + ';' + err.stack);
				}
			}
		}
	}

	function HandleWindowScroll_HSV12() {
		if (!hsv12Private.ScrollDetectionEnabled_HSV12) {
			return;
		}

		if (hsv12Private.IsMouseDown_HSV12) {
			hsv12Private.IsMouseDown_HSV12 = false;
		}

		var pnt = new Array();
		pnt[0] = GetScrollLeft_HSV12();
		pnt[1] = GetScrollTop_HSV12();

		var isStrictMode = (document.compatMode === 'CSS1Compat');
		if (isStrictMode) {
			if (window.document.addEventListener == null || document.documentElement.scrollWidth < 1024) {
				pnt[2] = document.documentElement.scrollWidth;
				pnt[3] = document.documentElement.scrollHeight;
			}
			else {
				pnt[2] = Math.max(document.body.scrollWidth + hsv12Private.BodyBoundingRectLeft_HSV12, 1024);
				pnt[3] = Math.max(document.body.scrollHeight + hsv12Private.BodyBoundingRectTop_HSV12, 1378);
			}
		}
		else {
			pnt[2] = document.body.scrollWidth;
			pnt[3] = document.body.scrollHeight;
		}

		var factor = GetZoomFactor_HSV12();
		pnt[4] = factor[0];
		pnt[5] = factor[1];

		var notifyString = 'notifyHsv12(\'Scroll\',\'' + pnt.join(',') + '\')';
		window.setTimeout(notifyString, 0);
	}

	function GetEventTarget_HSV12(evt) {
		if (!!evt && !!evt.target) {
			return evt.target;
		}
		return event.srcElement;
	}

	function GetFileData_HSV12(form) {
		var arr = new Array();
		var container = form;
		var inputs = container.getElementsByTagName('input');
		if (!!inputs && inputs.length > 0) {
			for (var i = 0; i < inputs.length; i++) {
				var inputName = inputs[i].name;
				if (!!inputName && inputName.length > 0) {
					if (GetIsFileInput_HSV12(inputs[i])) {
						var iptType = inputs[i].type;
						if (iptType === 'file') {
							arr[arr.length] = inputName;
							arr[arr.length] = inputs[i].value;
						}
						else {
							arr[arr.length] = inputName;
							arr[arr.length] = inputs[i].file;
						}
						if (!arr[arr.length - 1]) {
							arr[arr.length - 1] = '';
						}
					}
				}
			}
		}
		return arr;
	}

	function GetFormData_HSV12(form, wmlCard, withHidden, allSubmit) {
		var arr = new Array();
		var container = form;
		if (wmlCard) {
			container = form.parentNode;
		}
		var inputs = container.getElementsByTagName('input');
		if (!!inputs && inputs.length > 0) {
			for (var i = 0; i < inputs.length; i++) {
				var inputName = inputs[i].name;
				if (!!inputName && inputName.length > 0) {
					var iptType = inputs[i].type;
					if (iptType === 'radio' || iptType === 'checkbox') {
						if (inputs[i].checked) {
							arr[arr.length] = inputName;
							arr[arr.length] = iptType;
							if (!!inputs[i].value && inputs[i].value.length > 0) {
								arr[arr.length] = inputs[i].value;
							}
							else {
								arr[arr.length] = 'on';
							}
						}
					}
					else if (iptType === 'text' || iptType === 'password' || iptType === 'email' ||
						iptType === 'search' || iptType === 'tel' || iptType === 'url') {
						if ((withHidden || iptType !== 'hidden') && !GetIsFileInput_HSV12(inputs[i])) {
							arr[arr.length] = inputName;
							arr[arr.length] = iptType;
							arr[arr.length] = inputs[i].value;
						}
					}
					else if (iptType === 'hidden') {
						if (withHidden) {
							arr[arr.length] = inputName;
							arr[arr.length] = iptType;
							arr[arr.length] = inputs[i].value;
						}
					}
					else if (iptType === 'submit') {
						if (allSubmit || form.ownerDocument.activeElement === inputs[i]) {
							arr[arr.length] = inputName;
							arr[arr.length] = iptType;
							arr[arr.length] = inputs[i].value;
						}
					}
				}
			}
		}

		var submitBtns = container.getElementsByTagName('button');
		if (!!submitBtns && submitBtns.length > 0) {
			for (var si = submitBtns.length - 1; si > -1; si--) {
				var btnName = submitBtns[si].name;
				if (submitBtns[si].type === 'submit' && !!btnName && btnName.length > 0) {
					if (allSubmit || form.ownerDocument.activeElement === submitBtns[si]) {
						arr[arr.length] = btnName;
						arr[arr.length] = 'button';
						arr[arr.length] = submitBtns[si].value;
					}
				}
			}
		}

		var tas = container.getElementsByTagName('textarea');
		if (!!tas && tas.length > 0) {
			for (var ti = 0; ti < tas.length; ti++) {
				var taName = tas[ti].name;
				if (!!taName && taName.length > 0) {
					arr[arr.length] = taName;
					arr[arr.length] = 'textarea';
					arr[arr.length] = tas[ti].innerHTML;
				}
			}
		}

		var slts = container.getElementsByTagName('select');
		if (!!slts && slts.length > 0) {
			for (var si1 = 0; si1 < slts.length; si1++) {
				var sltName = slts[si1].name;
				if (!!sltName && sltName.length > 0 && slts[si1].options.length > 0) {
					for (var k = 0; k < slts[si1].options.length; k++) {
						if (slts[si1].options[k].selected) {
							arr[arr.length] = sltName;
							arr[arr.length] = 'select';
							arr[arr.length] = slts[si1].options[k].value;
						}
					}
				}
			}
		}
		return arr;
	}

	function IsControl_HSV12(ele, typs, searchA) {
		if (!typs || typs.length === 0) {
			typs = ['A', 'INPUT', 'BUTTON', 'TEXTAREA', 'SELECT', 'VIDEO', 'AUDIO'];
		}

		if (!ele || !ele.tagName) {
			return false;
		}
		var nodeName = ele.tagName.toUpperCase();

		for (var i = 0; i < typs.length; i++) {
			if (nodeName === typs[i]) {
				return true;
			}
		}
		if (searchA && !!SearchElementUpper_HSV12(ele, 'A')) {
			return true;
		}

		return false;
	}

	function GetIsFileInput_HSV12(ele) {
		if (!ele || !ele.tagName) {
			return false;
		}
		var nodeName = ele.tagName.toUpperCase();
		if (nodeName !== 'INPUT') {
			return false;
		}
		if (ele.type === 'file') {
			return true;
		}
		if (ele.type === 'text' && !!ele.isFile) {
			return true;
		}
		return false;
	}

	function FileInputOptimize_HSV12(ele) {
		if (!ele || !ele.tagName) {
			return false;
		}

		ele.isFile = true;
		var nodeName = ele.tagName.toUpperCase();
		if (nodeName !== 'INPUT' || ele.type !== 'file') {
			return false;
		}

		var par = ele.parentNode;
		var div = document.createElement('div');
		div.style.display = 'inline';

		var btn = document.createElement('input');
		btn.type = 'button';
		btn.style.width = '75px';
		if (!!ele.style.height) {
			btn.style.height = ele.style.height;
		}
		btn.value = 'Browse...';
		btn.onclick = FileButtonClick_HSV12;

		var newFile = document.createElement('input');
		newFile.name = ele.name;
		newFile.type = 'text';
		if (!!ele.width) {
			newFile.width = ele.width;
		}
		if (!!ele.height) {
			newFile.height = ele.height;
		}
		if (!!ele.style.width) {
			var ew = parseInt(ele.style.width);
			ew = ew > 90 ? ew - 90 : ew;
			newFile.style.width = ew.toString() + 'px';
		}
		if (!!ele.style.height) {
			newFile.style.height = ele.style.height;
		}

		newFile.isFile = true;
		hsv12Private.ClickedFileInput_HSV12 = newFile;

		btn.fileControl = newFile;
		par.insertBefore(div, ele);
		par.removeChild(ele);
		div.appendChild(newFile);
		div.appendChild(btn);
		return true;
	}

	function GetIsFormPost_HSV12(form) {
		if (!form || !form.attributes || !form.attributes.method || !form.attributes.method.value) {
			return false;
		}
		if (form.attributes.method.value.toUpperCase() === 'POST') {
			return true;
		}
		return false;
	}

	function GetFieldNamesForForm_HSV12(form) {
		var arr = top.GetFormData_HSV12(form, false, false, true);
		if (!arr || arr.length < 2 || arr.length % 2 === 1) {
			return '';
		}
		var ns = new Array();
		for (var i = 0; i < arr.length;) {
			ns[ns.length] = arr[i];
			i += 2;
		}
		return ns.join(' ');
	}

	function TrimStart_HSV12(str, trims) {
		if (!str || str.length === 0 || !trims || trims.length === 0) {
			return str;
		}

		var idx;
		while ((idx = str.indexOf(trims)) === 0) {
			str = str.substring(trims.length);
		}
		return str;
	}

	function UrlCombine_HSV12(baseUrl, url) {
		if (!baseUrl) {
			return url;
		}

		if (!url || url.length === 0) {
			return baseUrl;
		}
		url = url.Trim_HSV12();

		var scheme = '';
		var host = '';
		var path = '';
		var file = '';
		var index = baseUrl.indexOf(':');
		if (index === -1) {
			return null;
		}

		scheme = baseUrl.substring(0, index + 1);
		baseUrl = baseUrl.substring(index + 1);

		if (baseUrl.length < 2) {
			return null;
		}

		if (baseUrl.substring(0, 2) === '//') {
			index = baseUrl.indexOf('/', 2);
		}
		else {
			index = baseUrl.indexOf('/');
		}

		var nPos = -1;
		if (index === -1) {
			nPos = baseUrl.indexOf('?');
		}
		if (nPos > 0) {
			host = baseUrl.substring(0, nPos);
			path = file = '';
		}
		else if (index === -1) {
			host = baseUrl;
			path = file = '';
		}
		else {
			host = baseUrl.substring(0, index);
			baseUrl = baseUrl.substring(index);

			index = -1;
			var lastSlash = -1;
			for (var i = 0; i < baseUrl.length; i++) {
				if (baseUrl.charAt(i) === '.') {
					index = i;
				}
				else if (baseUrl.charAt(i) === '/') {
					index = -1;
					lastSlash = i;
				}
				else if (baseUrl.charAt(i) === '?') {
					break;
				}
				else {
					if ((lastSlash !== -1) && ((i + 1) < baseUrl.length) && (baseUrl.charAt(i + 1) === '?')) {
						break;
					}
				}
			}

			if (index > -1) {
				path = baseUrl.substring(0, index + 1);
				file = baseUrl.substring(index + 1);
			}
			else if (lastSlash > -1) {
				path = baseUrl.substring(0, lastSlash);
				file = baseUrl.substring(lastSlash);
			}
			else {
				path = TrimStart_HSV12(baseUrl, '/');
			}
		}

		if (path.lastIndexOf('.') === path.length - 1) {
			var indexOfLastSlash2 = path.lastIndexOf('/');
			file = path.substring(indexOfLastSlash2) + file;
			path = path.substring(0, indexOfLastSlash2);
		}
		if (file.length === 0) {
			file = '/';
		}

		var urlIndexOfColon = url.indexOf(':');
		var urlIndexOfQuestion = url.indexOf('?');
		var urlIndexOfSlash = url.indexOf('/');
		if (urlIndexOfQuestion === -1) {
			urlIndexOfQuestion = Number.MAX_VALUE;
		}

		if (urlIndexOfSlash === -1) {
			urlIndexOfSlash = Number.MAX_VALUE;
		}

		if (urlIndexOfColon !== -1 && urlIndexOfColon < urlIndexOfQuestion && urlIndexOfColon < urlIndexOfSlash) {
			return url;
		}
		else if (url.indexOf('?') === 0 || url.indexOf('#') === 0) {
			if (file.indexOf('/?') === 0) {
				file = '/';
			}
			else {
				var paramIndex = file.indexOf('?');
				if (paramIndex > 0) {
					file = file.substring(0, paramIndex);
				}
			}
			return scheme + host + path + file + url;
		}
		else if (url.indexOf('.?') === 0) {
			if (url.indexOf('.') === 0) {
				file = '/';
				url = TrimStart_HSV12(url, '.');
			}

			return scheme + host + path + file + url;
		}
		else {
			if (url.indexOf('/') === 0) {
				path = file = '';
			}
			else {
				file = '/';
				var indexOfSlash;
				while ((indexOfSlash = url.indexOf('/')) > -1) {
					if (url.indexOf('./') === 0) {
						/* Ignore */
					}
					else if (url.indexOf('../') === 0) {
						var indexOfLastSlash = path.lastIndexOf('/');
						if (indexOfLastSlash > -1) {
							path = path.substring(0, indexOfLastSlash);
						}
					}
					else {
						var newDir = url.substring(0, indexOfSlash);
						if (newDir.length > 0) {
							path = path + '/' + newDir;
						}
					}
					url = url.substring(indexOfSlash + 1);
				}
			}

			return scheme + host + path + file + url;
		}
	}

	function SetNoImage_HSV12(url, isWml) {
		//if (hsv12Private.NoImageUrl_HSV12)
		//{
		//	return;
		//}

		hsv12Private.NoImageUrl_HSV12 = url;

		var formEles = document.getElementsByTagName('form');
		if (formEles && formEles.length > 0) {
			for (var i = 0; i < formEles.length; i++) {
				var imgEles = formEles[i].getElementsByTagName('image');
				for (var j = 0; j < imgEles.length; j++) {
					var img = imgEles[j];
					var sAttr = img.getAttribute('s');
					if (sAttr) {
						ShowImageEx_HSV12(img, sAttr);
					}
				}
			}
		}

		for (var ie = 0; ie < window.document.images.length; ie++) {
			var imgEle = window.document.images[ie];
			var sAttr1 = imgEle.getAttribute('s');
			if (imgEle.alt && (imgEle.alt.indexOf('验证码') >= 0 || imgEle.alt.toUpperCase() === 'CAPTCHA')) {
				ShowImageEx_HSV12(imgEle, sAttr1);
			}
		}

		if (isWml === 'true') {
			return;
		}

		try {
			var styleSheet = window.document.createStyleSheet();
			styleSheet.addRule('*', 'background-image: none!important');
			styleSheet.addRule('*', 'list-style-image: none!important');
		}
		catch (e) {
			/* Ignore */
		}

		HTMLImageElement.prototype.surfy_backup_setAttribute = HTMLImageElement.prototype.setAttribute;
		HTMLImageElement.prototype.setAttribute = function (attrName, attrValue) {
			if (attrName != null) {
				var name = attrName.toLowerCase();
				if (name === 'src') {
					if (attrValue) {
						this.setAttribute('s', attrValue);
					}
					return;
				}
				else if (name === 'alt') {
					if (attrValue != null && attrValue.indexOf('&#') > -1) {
						return;
					}
				}
			}
			this.surfy_backup_setAttribute(attrName, attrValue);
		};
		if (Object.defineProperty != null) {
			var originalSrcPropDesc = Object.getOwnPropertyDescriptor(HTMLImageElement.prototype, 'src');
			Object.defineProperty(HTMLImageElement.prototype, 'src',
				{
					set: function (imgSrc) {
						if (imgSrc) {
							this.setAttribute('s', imgSrc);
						}
						originalSrcPropDesc.set.call(this, '');
					}
				});
			var originalAltPropDesc = Object.getOwnPropertyDescriptor(HTMLImageElement.prototype, 'alt');
			Object.defineProperty(HTMLImageElement.prototype, 'alt',
				{
					set: function (imgAlt) {
						if (imgAlt.indexOf('&#') < 0) {
							originalAltPropDesc.set.call(this, imgAlt);
						}
					}
				});
		}
		if (window.document.addEventListener != null) {
			AddEvent_HSV12(window.document, 'onreadystatechange', function (evt) {
				var elm = evt.srcElement;
				if (elm != null && elm.getAttribute('src')
					&& (elm.constructor === HTMLImageElement
						|| (elm.constructor === HTMLInputElement && elm.type.toUpperCase() === 'IMAGE'))) {
					if (hsv12Private.NoImageElmArray_HSV12 == null) {
						hsv12Private.NoImageElmArray_HSV12 = new Array();
					}
					hsv12Private.NoImageElmArray_HSV12.push(elm);
					window.setTimeout('SetNoImageElement_HSV12();', 0);
				}
			}, true);
			for (var imi = 0; imi < window.document.images.length; imi++) {
				if (window.document.images[imi].getAttribute('src') && !window.document.images[imi].attributes.surfy_showimage) {
					window.document.images[imi].setAttribute('s', window.document.images[imi].src);
					window.document.images[imi].src = '';
				}
			}
		}
		else {
			window.setInterval('for(var i=0;i<document.images.length;i++)if(document.images[i].getAttribute(\'src\') && !document.images[i].attributes.surfy_showimage){document.images[i].setAttribute(\'s\',document.images[i].src);document.images[i].src=\'\';}', 2000);
		}
	}

	function SetNoImageElement_HSV12() {
		var element = hsv12Private.NoImageElmArray_HSV12.pop();
		if (element.getAttribute('src') && !element.attributes.surfy_showimage) {
			element.setAttribute('s', element.src);
			element.src = '';
		}
	}

	function ShowImage_HSV12(imgSrc) {
		ShowImageEx_HSV12(hsv12Private.CurrentContextMenuSelectedImageElm_HSV12, imgSrc);
	}

	function ShowImageEx_HSV12(elementSrc, imgSrc) {
		if (elementSrc != null) {
			if (elementSrc.surfy_backup_setAttribute != null) {
				elementSrc.surfy_backup_setAttribute('src', imgSrc);
			}
			else {
				elementSrc.setAttribute('src', imgSrc);
			}
			elementSrc.setAttribute('surfy_showimage', true);
			elementSrc = null;
		}
	}

	function GetLocationHref_HSV12() {
		if (hsv12Private.NoImageUrl_HSV12) {
			return hsv12Private.NoImageUrl_HSV12;
		}
		else if (hsv12Private.PageUrl_HSV12) {
			return hsv12Private.PageUrl_HSV12;
		}
		else {
			return window.location.href;
		}
	}

	function SetLocationHref_HSV12(url) {
		hsv12Private.PageUrl_HSV12 = url;
	}

	function SetScrollTop_HSV12(position) {
		if (typeof position == 'string') {
			position = parseInt(position);
		}

		var left = GetScrollLeft_HSV12();
		window.scroll(left, position);
	}

	function SetScrollLeft_HSV12(position) {
		if (typeof position == 'string') {
			position = parseInt(position);
		}

		var top = GetScrollTop_HSV12();
		window.scroll(position, top);
	}

	function SetScrollPosition_HSV12(topPosition, leftPosition) {
		if (typeof topPosition == 'string') {
			topPosition = parseInt(topPosition);
		}

		if (typeof leftPosition == 'string') {
			leftPosition = parseInt(leftPosition);
		}

		window.scroll(leftPosition, topPosition);
	}

	function GetZoomFactor_HSV12() {
		var arr = new Array();
		if (wp_HSV12) {
			arr[0] = HostScaleFactor_HSV12;
			if (document.documentElement.msContentZoomFactor != null) {
				arr[0] = document.documentElement.msContentZoomFactor / HostScaleFactor_HSV12;
			}
			arr[1] = arr[0];
		}
		else {
			arr[0] = window.screen.deviceXDPI / window.screen.logicalXDPI;
			arr[1] = window.screen.deviceYDPI / window.screen.logicalYDPI;
		}
		return arr;
	}

	function GetScrollTop_HSV12() {
		var top;
		if (wp_HSV12) {
			if (window.pageYOffset != null) {
				top = window.pageYOffset;
			}
			else if (document.documentElement.scrollTop > 0) {
				top = document.documentElement.scrollTop;
			}
			else {
				top = document.body.scrollTop;
			}
		}
		else {
			if (document.compatMode === 'CSS1Compat') {
				top = document.documentElement.scrollTop;
			}
			else {
				top = document.body.scrollTop;
			}
		}
		return top;
	}

	function GetScrollLeft_HSV12() {
		var left;
		if (wp_HSV12) {
			if (window.pageXOffset != null) {
				left = window.pageXOffset;
			}
			else if (document.documentElement.scrollLeft > 0) {
				left = document.documentElement.scrollLeft;
			}
			else {
				left = document.body.scrollLeft;
			}
		}
		else {
			if (document.compatMode === 'CSS1Compat') {
				left = document.documentElement.scrollLeft;
			}
			else {
				left = document.body.scrollLeft;
			}
		}
		return left;
	}

	function NotifyOfScrollOffset_HSV12() {
		try {
			var offsetTop = GetScrollTop_HSV12();
			var offsetLeft = GetScrollLeft_HSV12();
			var url = hsv12Private.lastUrl;
			notifyHsv12('RecieveScrollOffset', [url, offsetTop, offsetLeft]);
		}
		catch (e) {
			/* Ignore. */
		}
	}

	function FindText_HSV12(keyword, color, viewHeight, scroll, isFullScreen, isCollapse, isLandscape, type) {
		var rangeArray;
		var strFound = false;
		var compareHeight;
		var currentIndex = 0;
		var tempCurrentIndex = 0;
		if (keyword === '' && (type === '0' || type === '4')) {
			return true;
		}
		else {
			keyword = hsv12Private.Key_HSV12;
		}
		if (type === 4 && hsv12Private.FindArray_HSV12 != null && hsv12Private.FindArray_HSV12.length > 0) {
			rangeArray = hsv12Private.FindArray_HSV12[hsv12Private.FindArray_HSV12.length - 1];
			rangeArray.collapse(false);
			currentIndex = hsv12Private.FindArray_HSV12.length - 1;
		}

		if (rangeArray == null && type === '0') {
			rangeArray = document.body.createTextRange();
		}

		if (hsv12Private.FindArray_HSV12 == null && type === '0') {
			hsv12Private.FindArray_HSV12 = new Array();
			hsv12Private.FindArray_HSV12.length = 0;
		}

		while (rangeArray.findText(keyword, 0x9FF, 0)) {
			if (rangeArray.boundingTop === 0 && rangeArray.boundingWidth === 0 && rangeArray.boundingHeight === 0 && rangeArray.boundingLeft === 0 && rangeArray.offsetTop === 0) {
				rangeArray.collapse(false);
				continue;
			}
			if (type === '0' && tempCurrentIndex > 99) {
				return false;
			}
			else if (type === '4' && tempCurrentIndex > 29) {
				return false;
			}
			var rangeArrayCopy = rangeArray.duplicate();
			hsv12Private.FindArray_HSV12.push(rangeArrayCopy);

			tempCurrentIndex++;
			hsv12Private.FindLength_HSV12++;
			strFound = true;
			if (color === '') {
				rangeArray.execCommand('BackColor', false, '');
			}
			else {
				if (currentIndex === hsv12Private.FindCurrentElementIndex_HSV12) {
					rangeArray.execCommand('BackColor', false, '#EDD50C');
				}
				else {
					rangeArray.execCommand('BackColor', false, color);
				}
			}


			rangeArray.collapse(false);
			if (currentIndex === hsv12Private.FindCurrentElementIndex_HSV12) {
				if (color === '') {
					rangeArray.execCommand('BackColor', false, '');
				}
				break;
			}
			currentIndex++;
		}
		if (strFound && type === '0') {
			if (scroll === 'true' || scroll === true) {
				ScrollFindArray_HSV12(rangeArray, viewHeight, isFullScreen, isCollapse, isLandscape);
				rangeArray.collapse(false);
			}
		}

		while (rangeArray.findText(keyword, 0xFFF, 0)) {
			if (type === '0' && tempCurrentIndex > 99) {
				return false;
			}
			else if (type === '4' && tempCurrentIndex > 29) {
				return false;
			}

			if (rangeArray.boundingTop === 0 && rangeArray.boundingWidth === 0 && rangeArray.boundingHeight === 0 && rangeArray.boundingLeft === 0 && rangeArray.offsetTop === 0) {
				rangeArray.collapse(false);
				continue;
			}
			rangeArray.execCommand('BackColor', false, color);
			var rangeCopy2 = rangeArray.duplicate();
			hsv12Private.FindArray_HSV12.push(rangeCopy2);
			rangeArray.collapse(false);
			if (type === '0' || type === '4') {
				hsv12Private.FindLength_HSV12++;
			}
			tempCurrentIndex++;
		}
		return true;
	}


	function ScrollFindArray_HSV12(findArray, viewHeight, isFullScreen, isCollapse, isLandscape) {
		var temp = GetScrollTop_HSV12();
		compareHeight = viewHeight - 20;

		if (isLandscape === 'true' || isFullScreen === 'true') {
			compareHeight = compareHeight - 50;
		}
		var offsetTop = findArray.offsetTop;
		if (isCollapse === 'false') {
			offsetTop = offsetTop - 70;
		}

		if (findArray.offsetTop > compareHeight || offsetTop < 0) {
			if (isCollapse === 'true') {
				if (isLandscape === 'true') {
					SetScrollTop_HSV12(temp + findArray.offsetTop - 50);
				}
				else {
					SetScrollTop_HSV12(temp + findArray.offsetTop);
				}
			}
			else {
				if (isLandscape === 'true') {
					SetScrollTop_HSV12(temp + findArray.offsetTop - 100);
				}
				else {
					SetScrollTop_HSV12(temp + findArray.offsetTop - 50);
				}
			}
		}
	}

	function FindAndHighlightText_HSV12(keyword, color, viewHeight, scroll, isFullScreen, isCollapse, isLandscape, type) {
		try {
			FindAndHighlightTextUnsafe_HSV12(keyword, color, viewHeight, scroll, isFullScreen, isCollapse, isLandscape, type);
		}
		catch (e) {
			Debug_HSV12('Unable to find on page.', e);
		}
	}

	function FindAndHighlightTextUnsafe_HSV12(keyword, color, viewHeight, scroll, isFullScreen, isCollapse, isLandscape, type) {
		var finish = true;
		var findArray;

		if (type === '0') {
			if (hsv12Private.FindArray_HSV12 != null) {
				for (var i = 0; i < hsv12Private.FindArray_HSV12.length; i++) {
					findArray = hsv12Private.FindArray_HSV12[i];
					findArray.execCommand('BackColor', false, '');
				}
				hsv12Private.FindArray_HSV12.length = 0;
			}
			hsv12Private.FindCurrentElementIndex_HSV12 = 0;
			hsv12Private.FindLength_HSV12 = 0;
			hsv12Private.Key_HSV12 = keyword;
			finish = FindText_HSV12(keyword, color, viewHeight, scroll, isFullScreen, isCollapse, isLandscape, type);
		}
		else if (type === '2') {
			HighlightedLastFoundText_HSV12(color, viewHeight, isFullScreen, isCollapse, isLandscape);
		}
		else if (type === '-1') {
			HighlightPreviousFoundText_HSV12(color, viewHeight, isFullScreen, isCollapse, isLandscape);
		}
		else if (type === '1') {
			HighlightNextFoundText_HSV12(color, viewHeight, isFullScreen, isCollapse, isLandscape);
		}
		else if (type === '3') {
			for (var ai = 0; ai < hsv12Private.FindArray_HSV12.length; ai++) {
				findArray = hsv12Private.FindArray_HSV12[ai];
				findArray.execCommand('BackColor', false, '');
			}
			hsv12Private.FindArray_HSV12.length = 0;
		}
		else if (type === '4') {
			finish = FindText_HSV12(keyword, color, viewHeight, scroll, isFullScreen, isCollapse, isLandscape, type);
		}

		if (hsv12Private.FindCurrentElementIndex_HSV12 < 0) {
			return;
		}
		var arr = new Array();
		arr[0] = hsv12Private.FindLength_HSV12;
		arr[1] = hsv12Private.FindCurrentElementIndex_HSV12;
		arr[2] = finish;
		arr[3] = type;
		arr[4] = keyword;
		if (color === '' || (hsv12Private.FindLength_HSV12 !== 0 && hsv12Private.FindCurrentElementIndex_HSV12 >= hsv12Private.FindLength_HSV12)) {
			return;
		}

		notifyHsv12('PageSearch', arr);
	}

	function HighlightNextFoundText_HSV12(color, viewHeight, isFullScreen, isCollapse, isLandscape) {
		if (hsv12Private.FindArray_HSV12 != null && hsv12Private.FindArray_HSV12.length > 0) {
			var item1 = hsv12Private.FindArray_HSV12[hsv12Private.FindCurrentElementIndex_HSV12];
			if (item1 != null) {
				item1.execCommand('BackColor', false, color);
			}
			hsv12Private.FindCurrentElementIndex_HSV12++;
			var item2 = hsv12Private.FindArray_HSV12[hsv12Private.FindCurrentElementIndex_HSV12];
			if (item2 != null) {
				item2.execCommand('BackColor', false, '#F5DE22');
				ScrollFindArray_HSV12(item2, viewHeight, isFullScreen, isCollapse, isLandscape);
			}
		}
	}

	function HighlightPreviousFoundText_HSV12(color, viewHeight, isFullScreen, isCollapse, isLandscape) {
		if (hsv12Private.FindArray_HSV12 != null && hsv12Private.FindArray_HSV12.length > 0) {
			var item1 = hsv12Private.FindArray_HSV12[hsv12Private.FindCurrentElementIndex_HSV12];
			if (item1 != null) {
				item1.execCommand('BackColor', false, color);
			}
			hsv12Private.FindCurrentElementIndex_HSV12--;
			var item2 = hsv12Private.FindArray_HSV12[hsv12Private.FindCurrentElementIndex_HSV12];
			if (item2 != null) {
				item2.execCommand('BackColor', false, '#F5DE22');
				ScrollFindArray_HSV12(item2, viewHeight, isFullScreen, isCollapse, isLandscape);
			}
		}
	}

	function HighlightedLastFoundText_HSV12(color, viewHeight, isFullScreen, isCollapse, isLandscape) {
		if (hsv12Private.FindArray_HSV12 != null && hsv12Private.FindArray_HSV12.length > 0) {
			var tange1 = hsv12Private.FindArray_HSV12[hsv12Private.FindCurrentElementIndex_HSV12];
			if (tange1 != null) {
				tange1.execCommand('BackColor', false, color);
			}
			hsv12Private.FindCurrentElementIndex_HSV12 = hsv12Private.FindLength_HSV12 - 1;
			var tange2 = hsv12Private.FindArray_HSV12[hsv12Private.FindCurrentElementIndex_HSV12];
			if (tange2 != null) {
				tange2.execCommand('BackColor', false, '#F5DE22');
				ScrollFindArray_HSV12(tange2, viewHeight, isFullScreen, isCollapse, isLandscape);
			}
		}
	}

	function ProcessVideoTags_HSV12(obj, targets, property, keys, arr, depth) {
		if (!arr || arr.length > hsv12Private.VideoCount_HSV12) {
			return;
		}

		if (!obj || !targets || !property) {
			return;
		}

		var index = targets.indexOf('/');
		if (index > 0) {
			var pretarget = targets.substr(0, index);
			var remaintarget = targets.substr(index + 1);
			var elementlist = obj.getElementsByTagName(pretarget);

			if (!!elementlist && elementlist.length > 0) {
				for (var i = 0; i < elementlist.length; i++) {
					ProcessVideoTags_HSV12(elementlist[i], remaintarget, property, keys, arr, depth + 1);
					if (arr.length > hsv12Private.VideoCount_HSV12) {
						return;
					}
				}
			}
			return;
		}
		else {
			var elements = obj.getElementsByTagName(targets);
			if (!!elements && elements.length > 0) {
				var keylist = null;
				if (!!keys) {
					keylist = keys.split(',');
				}
				for (var j = 0; j < elements.length; j++) {
					if (arr.length > hsv12Private.VideoCount_HSV12) {
						return;
					}
					var attribute = elements[j][property];
					if (!!attribute && attribute !== '') {
						if (!!keylist && keylist.length > 0) {
							for (var m = 0; m < keylist.length; m++) {
								if (attribute.indexOf(keylist[m]) > 0) {
									if ('video' === elements[j].tagName.toLowerCase() || 'source' === elements[j].tagName.toLowerCase()) {
										attribute = 'type=mp4|' + attribute;
									}
									else {
										attribute = 'type=none|' + attribute;
									}
									arr.push(attribute);
									if (depth > 1) {
										return;
									}
									break;
								}
							}
						}
						else {
							if (elements[j].tagName.toLowerCase() === 'video' || elements[j].tagName.toLowerCase() === 'source') {
								attribute = 'type=mp4|' + attribute;
							}
							else {
								attribute = 'type=none|' + attribute;
							}
							arr.push(attribute);
							if (depth > 1) {
								return;
							}
						}
					}
				}
			}
			return;
		}
	}

	function GetVideoList_HSV12() {
		var arr = new Array();
		var videoCheckRegular_HSV12 = { 'regulars': [{ 'Tag': 'video', 'Property': 'src', 'Keys': '' }, { 'Tag': 'video/source', 'Property': 'src', 'Keys': '' }, { 'Tag': 'a', 'Property': 'href', 'Keys': '.3gp,=3gp,=3gphd,.mp4,=mp4' }] };
		var regulars = videoCheckRegular_HSV12.regulars;
		if (!regulars) {
			return;
		}
		arr.push(document.title);
		for (var k = 0; k < regulars.length; k++) {
			ProcessVideoTags_HSV12(document, regulars[k].Tag, regulars[k].Property, regulars[k].Keys, arr, 1);
			if (arr.length > hsv12Private.VideoCount_HSV12) {
				break;
			}
		}
		notifyHsv12('VideoList', arr);
	}

	function GetVideoListLoop_HSV12() {
		hsv12Private.ForceInvoke = true;
		StopVideoListLoop_HSV12();
		hsv12Private.VideoLoopID = window.setInterval('GetVideoList_HSV12();', 3000);
	}

	function StopVideoListLoop_HSV12() {
		window.clearInterval(hsv12Private.VideoLoopID);
	}

	if (!window.getComputedStyle) {
		window.getComputedStyle = function(el, pseudo) {
			this.el = el;
			this.getPropertyValue = function(prop) {
				var re = /(\-([a-z]){1})/g;
				if (prop === 'float') {
					prop = 'styleFloat';
				}
				if (re.test(prop)) {
					prop = prop.replace(re,
						function() {
							return arguments[2].toUpperCase();
						});
				}
				return el.currentStyle[prop] ? el.currentStyle[prop] : null;
			};
			return this;
		};
	}

	hsv12Private.IEMobile_HSV12 = navigator.userAgent.indexOf('IEMobile') !== -1 ? true : false;

	if (hsv12Private.ScrollDetectionEnabled_HSV12) {
		AddEvent_HSV12(window, 'onscroll', HandleWindowScroll_HSV12);
	}
	window.setTimeout('HandleLoaded_HSV12();', 0);

	window.history.__origin_go_HSV12 = window.history.go;
	//	window.history.go = function (arg)
	//	{
	//		if (window.location.hash.indexOf('#') == -1)
	//		{
	//			notifyHsv12('HistoryGo', arg.toString());
	//		}
	//		else
	//		{
	//			window.history.__origin_go_HSV12(arg);
	//		}
	//	};
	window.history.back = function () { window.history.go(-1); };
	window.history.forward = function () { window.history.go(1); };

	try {
		var history_HSV12 = window.history;
		var oldPushState_HSV12 = history_HSV12.pushState;
		history_HSV12.pushState = function(state) {
			if (typeof history_HSV12.onpushstate == 'function') {
				history_HSV12.onpushstate({ state: state });
			}
			return oldPushState_HSV12.apply(history_HSV12, arguments);
		};
		window.onpopstate = history.onpushstate = function(evt) {
			var referer = '';
			if (evt && evt.state) {
				referer = evt.state['spf-referer'] || '';
			}
			notifyHsv12('PushState', [referer.toString(), window.location.href.toString()]);
		};
	}
	catch (ex) {
		notifyHsv12('UnhandledException', ex);
	}

	window.open = function (open) {
		return function (url, name, features) {
			name = name || 'default_window_name';
			notifyHsv12('function window.open', [url, name, features]);
			//return open.call(window, url, name, features);
			return null;
		};
	}(window.open);

	var oldTitle = document.title;
	window.setInterval(function () {
		if (document.title !== oldTitle) {
			notifyHsv12('Title', document.title);
		}
		oldTitle = document.title;
	}, 500);

	hsv12Private.NotifyUserJavaScriptError = function(message) {
		notifyHsv12('UserJavaScriptError', message);
	};

	hsv12Private.NotifySystemJavaScriptError = function(message) {
		notifyHsv12('NotifySystemJavaScriptError', message);
	};

	hsv12Private.InvokeJavaScriptInBase64 = function(base64) {
		try {
			var js = atob(base64);
			return eval(js);
		} catch (e) {
			notifyHsv12('DebugLog', 'Error raised in hsv12Private.InvokeJavaScriptInBase64 ' + e);
			return e;
		}
	};

	hsv12Private.EnsureJsonDeserialized = function(jsonOrObject) {
		if (typeof jsonOrObject === 'string') {
			return JSON.parse(jsonOrObject);
		}

		return jsonOrObject;
	};

	hsv12Private.cleanStackTrace = function (stack) {
		var textToRemove = 'hsv12';
		let lines = stack.split('\n');
		lines = lines.filter(line => !line.includes(textToRemove));
		return lines.join('\n');
	}

	hsv12Private.cleanStackTraceOrDefaultMessage = function (stack) {
		return stack ? hsv12Private.cleanStackTrace(stack) : ""No stack trace available"";
	}

	hsv12Private.InvokeUserJavaScriptInBase64 = function (base64, callerId) {
		try {
			debugger;
			var js = atob(base64);
		} catch (e) {
			hsv12Private.NotifyUserJavaScriptError('Script: ' + callerId
				+ ' Format Error ' + e + ' ' + hsv12Private.cleanStackTraceOrDefaultMessage(e.stack));
			return e;
		}

		try {
			return eval(js);
		} catch (e) {
			hsv12Private.NotifyUserJavaScriptError('Script: ' + callerId
				+ '  ' + e + ' ' + hsv12Private.cleanStackTraceOrDefaultMessage(e.stack));
			return e;
		}
	};

	hsv12Private.moveCaretToStart = function (element) {
		if (element.createTextRange) {
			var part = element.createTextRange();
			part.move(""character"", 0);
			part.select();
		} else if (element.setSelectionRange) {
			element.setSelectionRange(0, 0);
		}
	};

	hsv12Private.moveCaretToEnd = function (element) {
		if (typeof element.selectionStart === ""number"") {
			element.selectionStart = element.selectionEnd = element.value.length;
		} else if (typeof element.createTextRange !== ""undefined"") {
			element.focus();
			var range = element.createTextRange();
			range.collapse(false);
			range.select();
		}
	};

	hsv12Private.moveCaretToCharacterIndex = function (element, index) {
		if (typeof element.selectionStart === ""number"") {
			element.selectionStart = element.selectionEnd = index;
		} else if (typeof element.createTextRange !== ""undefined"") {
			element.focus();
			var range = element.createTextRange();
			range.moveEnd('character', index);
			range.moveStart('character', index);
			range.select();
		}
	};
}
";

		/// <summary>
		/// Defines a global AppHost object, once only, because of the if (!AppHost) guard, with
		/// Security and Environment sub-objects that the host fills through
		/// SetAnonymousUserId_HSV12 and SetCultureCode_HSV12. GetProductLicenses and
		/// PurchaseProduct each keep a single callback and send a notifyHsv12 request. The host
		/// then answers by calling GetProductLicensesReceiveResult_HSV12 or
		/// PurchaseProductReceiveResult_HSV12 with either an object or a JSON string, which is
		/// parsed first. A second request made before the answer arrives replaces the stored
		/// callback, so only the latest caller hears back. An empty or missing result never invokes
		/// the callback. The receive and setter functions are assigned without var, so they become
		/// page globals the host can call by name.
		/// </summary>
		static readonly string appHostScript = @"


var AppHost;

if (!AppHost)
{
	AppHost = {};

	AppHost.Security = {};
	AppHost.Environment = {};

	AppHost.getProductLicensesCallback = function () { };

	AppHost.GetProductLicenses = function (callback)
	{
		Debug_HSV12('************GetProductLicenses');
		AppHost.getProductLicensesCallback = callback;
		notifyHsv12('GetProductLicenses', '');
	}

	GetProductLicensesReceiveResult_HSV12 = function (licensesJson)
	{
		var callback = AppHost.getProductLicensesCallback;

		if (licensesJson && callback)
		{
			if (typeof licensesJson == 'object')
			{
				callback(licensesJson);
			}
			else
			{
				var obj = JSON.parse(licensesJson);
				callback(obj);
			}			
		}
	}

	AppHost.purchaseProductCallback = function() {};

	PurchaseProductReceiveResult_HSV12 = function(resultJson)
	{
		var callback = AppHost.purchaseProductCallback;
		if (resultJson && callback)
		{
			var jsonObject;
			if (typeof resultJson == 'object') {
				jsonObject = resultJson;
			}
			else {
				jsonObject = JSON.parse(resultJson);
			}

			callback(jsonObject);
		}
	}

	AppHost.PurchaseProduct = function(productId, callback)
	{
		AppHost.purchaseProductCallback = callback;
		notifyHsv12('PurchaseProduct', productId);
	}

	SetAnonymousUserId_HSV12 = function(userId)
	{
		AppHost.Security.AnonymousUserId = userId;	
	}

	SetCultureCode_HSV12 = function(cultureCode)
	{
		AppHost.Environment.CultureCode = cultureCode;
	}
}

";

		static readonly string audioElementShimScript = @"

document.__Original_CreateElement_HSV12 = document.createElement;
document.createElement = function (arg)
{
	if (arg == 'audio')
	{
		return new AudioPlayer_HSV12();
	}
	else
	{
		return document.__Original_CreateElement_HSV12(arg);
	}
};

var AudioPlayer_HSV12 = function()
{
	this.canPlayType = function(mediaType)
	{
		return mediaType && mediaType.contains('audio/wav');
	};

	this.readyState = 4;

	this.play = function()
	{
		notifyHsv12('PlayAudio', ['Track1', this.currentTime]);
	};

	this.volume = 0.5;

	this.currentTime = 0;

	this.duration = 100; // seconds

	this.pause = function()
	{
		notifyHsv12('PauseAudio', 'Track1');
	};

	this.startTime = 0;
	this.endTime = 100;

	var endedEventHandlers = [];

	this.addEventListener = function(eventName, handler)
	{
		//'timeupdate', c.bind(this), !1
		//'ended', d.bind(this), !1
		if (eventName === 'ended')
		{
			endedEventHandlers.push(handler);
		}
	};

	//assetType

	this.addTextTrack = function(textTrack)
	{
	};

	this.load = function()
	{
	};

	this.autoplay = false;

	//this.buffered = {}
	this.controls = false;

	this.currentSrc = '';

	this.defaultPlaybackRate = 1.0;

	this.src = '';

	this.seeking = false;

	//this.seekable = false;
	this.preload = 'auto';

	//this.played = {}

	this.playbackRate = 1.0;

	this.paused = false;

	this.networkState = 1;

	this.muted = false;

	this.mediaGroup = '';

	this.loop = false;

	this.ended = false;

	this.RaiseEvent = function(eventName)
	{
		if (eventName == 'ended')
		{
			var i = 0;
			for (i = 0; i < endedEventHandlers.length; i++)
			{
				var handler = endedEventHandlers[i];
				handler();
			}
		}
	};

	this.setAttribute = function(attributeName, attributeValue)
	{
	};

};

";

		/// <summary>
		/// Adds a style element that gives every mobile-promo element visibility: collapse, which
		/// removes those elements from view without script changes to the page markup. When the
		/// document is already complete, the style is added at once. Otherwise it waits for
		/// DOMContentLoaded, because appending to document.body needs the body to exist.
		/// </summary>
		public static readonly string googleHomepageScript = @"

function InitGoogleHomepage_HSV12()
{
	var css_BSV12 = document.createElement('style');
	css_BSV12.type = 'text/css';
	css_BSV12.innerHTML = 'mobile-promo { visibility: collapse; } ';

	window.document.body.appendChild(css_BSV12);
}

if (document.readyState === 'complete')
{
	InitGoogleHomepage_HSV12();
}
else
{
	document.addEventListener('DOMContentLoaded', InitGoogleHomepage_HSV12);
}

";

		/// <summary>
		/// Restyles a paged search results layout and adds text buttons for moving between pages.
		/// After the style element is appended, updateNextPreviousSafe_BSV12 runs every 1500 ms and
		/// logs any error to the console; the timer keeps going. Each run reads the current page
		/// number from the first .gsc-cursor-current-page element. TryParseInt_BSV12 turns '3' into
		/// 3 and returns the default for null, empty or non-numeric text. The run then finds the
		/// .gsc-cursor-page element with the same number. A '« Prev' span is inserted before the
		/// first page entry and a 'Next »' span after the last one. Their clicks call the onclick
		/// of the page entry next to the current one.
		/// </summary>
		public static readonly string googleCseScript = @"
function TryParseInt_BSV12(str,defaultValue) {
	 var retValue = defaultValue;
	 if(str !== null) {
		 if(str.length > 0) {
			 if (!isNaN(str)) 
			 {
				 retValue = parseInt(str);
			 }
		 }
	 }
	 return retValue;
}

function TryGetDivIntUsingDiv_BSV12(div)
{
	var currentPageText = div.innerHTML;
	var currentPageInt = TryParseInt_BSV12(currentPageText, null);

	return currentPageInt;
}

function TryGetDivIntUsingSelector(selectorName)
{
	var currentPageDivs = document.querySelectorAll(selectorName);
	if (currentPageDivs.length < 1)
	{
		return null;
	}

	var currentPageDiv = currentPageDivs[0];

	return TryGetDivIntUsingDiv_BSV12(currentPageDiv);
}

var previousButton_BSV12;
var nextButton_BSV12;

var intervalId_BSV12;

function updateNextPreviousSafe_BSV12()
{
	try
	{
		updateNextPrevious_BSV12();
	}
	catch (e)
	{
		//clearInterval(intervalId_BSV12);
		console.log('Error raised in updateNextPreviousSafe_BSV12 ' + e.message);
		//alert('Error raised in updateNextPreviousSafe_BSV12 ' + e.message);
	}
}

function updateNextPrevious_BSV12()
{
	var currentPageInt = TryGetDivIntUsingSelector('.gsc-cursor-current-page');
	
	if (currentPageInt === null)
	{
		//alert('current page is unknown');
		return;
	}

	var previousDiv;
	var nextDiv;
	var firstDiv;
	var lastDiv;

	var pageDivs = document.querySelectorAll('.gsc-cursor-page');

	var i;
	var pageDivsLength = pageDivs.length;

	if (pageDivsLength > 0)
	{
		firstDiv = pageDivs[0];
		lastDiv = pageDivs[pageDivsLength - 1];
	}

	for (i = 0; i < pageDivsLength; i++)
	{
		var pageNumber = TryGetDivIntUsingDiv_BSV12(pageDivs[i]);
		
		if (pageNumber === currentPageInt)
		{
			if (i - 1 >= 0)
			{
				previousDiv = pageDivs[i - 1];
			}

			if (i + 1 < pageDivsLength)
			{
				nextDiv = pageDivs[i + 1];
			}

			break;
		}
	}

	if (previousDiv && firstDiv)
	{
		var previousButtons = document.querySelectorAll('.gsc-cursor-previous');

		if (previousButtons.length < 1 || !previousButton_BSV12)
		{
			previousButton_BSV12 = document.createElement('span');
			previousButton_BSV12.className = 'gsc-cursor-previous';
			previousButton_BSV12.innerHTML = '« Prev';
			
			firstDiv.parentNode.insertBefore(previousButton_BSV12, firstDiv);
		}

		previousButton_BSV12.addEventListener('click', function () { previousDiv.onclick(); } );
	}

	if (nextDiv && lastDiv)
	{
		var nextButtons = document.querySelectorAll('.gsc-cursor-next');

		if (nextButtons.length < 1 || !nextButton_BSV12)
		{
			nextButton_BSV12 = document.createElement('span');
			nextButton_BSV12.className = 'gsc-cursor-next';
			nextButton_BSV12.innerHTML = 'Next' + ' »';
			
			nextDiv.parentNode.appendChild(nextButton_BSV12);
		}

		nextButton_BSV12.addEventListener('click', function () { nextDiv.onclick(); } );
	}
}

function formatPage_BSV12()
{
	if (window.frames && window.frames.length > 0)
	{
		var adFrame = window.frames[0];
		if (adFrame)
		{
			var adBlock = adFrame.document.getElementById('adBlock');
			if (adBlock)
			{
				//alert('setting background');
				adBlock.style.backgroundColor = 'white';
				//adBlock.style.border = '0px';
				//adBlock.style.borderBottom = '2px solid white';
				adBlock.style.borderColor = 'white';
			}

			var ads = adFrame.document.querySelectorAll('.ad');
			var adsLength = ads.length;
			var i;
			for (i = 0; i < adsLength; i++)
			{
				var ad = ads[i];
				ad.style.borderBottom = 0;
			}
		}
	}
}

function InitGoogleCse_HSV12()
{
	var css_BSV12 = document.createElement('style');
	css_BSV12.type = 'text/css';
	css_BSV12.innerHTML = '.gscb_a { margin-top: 4px; } #adBlock { background-color: white; } .gsc_cursor_page { color: #15C; } .gsc-cursor-box { font-size: 12px; } .gsc-results .gsc-cursor-box .gsc-cursor-current-page { color: black; text-decoration: underline; } .gsc-cursor-previous { user-select: none; padding-right: 10px; color: #1155CC; text-decoration: underline; font-size: 16px; } .gsc-cursor-next { user-select: none; padding-left: 0px; color: #1155CC; text-decoration: underline; font-size: 16px; } .gsc-tabHeader.gsc-tabhInactive { background-color: #E5E5E5; border-right: #ccc solid 1px; border-top: #ccc solid 1px; border-bottom: #ccc solid 1px; } .gsc-cursor-box { padding-bottom: 30px; }';

	window.document.body.appendChild(css_BSV12);

	//formatPage_BSV12();
	intervalId_BSV12 = setInterval(updateNextPreviousSafe_BSV12, 1500);
}

if (document.readyState === 'complete')
{
	InitGoogleCse_HSV12();
}
else
{
	document.addEventListener('DOMContentLoaded', InitGoogleCse_HSV12);
}

";

		/// <summary>
		/// Adds JSON.stringify and JSON.parse only when the page has no working versions, so native
		/// implementations are left untouched. Date.prototype.toJSON, and the String, Number and
		/// Boolean versions with it, are added only when Date lacks one. Dates come out as UTC
		/// text, with f padding single digits, for example 7 becoming '07'. A numeric space
		/// argument builds an indent of that many spaces. parse escapes risky Unicode characters,
		/// checks the text with regular expressions, and only then evaluates it inside parentheses.
		/// Text that fails the check throws a SyntaxError. unhandledErrorScript calls
		/// JSON.stringify, so without native JSON this polyfill must already be in place.
		/// </summary>
		static readonly string jsonScript = @"

if (typeof JSON !== 'object') {
    JSON = {};
}

(function () {
    'use strict';

    function f(n) {
        // Format integers to have at least two digits.
        return n < 10 ? '0' + n : n;
    }

    if (typeof Date.prototype.toJSON !== 'function') {

        Date.prototype.toJSON = function () {

            return isFinite(this.valueOf())
                ? this.getUTCFullYear()     + '-' +
                    f(this.getUTCMonth() + 1) + '-' +
                    f(this.getUTCDate())      + 'T' +
                    f(this.getUTCHours())     + ':' +
                    f(this.getUTCMinutes())   + ':' +
                    f(this.getUTCSeconds())   + 'Z'
                : null;
        };

        String.prototype.toJSON      =
            Number.prototype.toJSON  =
            Boolean.prototype.toJSON = function () {
                return this.valueOf();
            };
    }

    var cx,
        escapable,
        gap,
        indent,
        meta,
        rep;


    function quote(string) {

// If the string contains no control characters, no quote characters, and no
// backslash characters, then we can safely slap some quotes around it.
// Otherwise we must also replace the offending characters with safe escape
// sequences.

        escapable.lastIndex = 0;
        return escapable.test(string) ? '""' + string.replace(escapable, function (a) {
            var c = meta[a];
            return typeof c === 'string'
                ? c
                : '\\u' + ('0000' + a.charCodeAt(0).toString(16)).slice(-4);
        }) + '""' : '""' + string + '""';
    }


    function str(key, holder) {

// Produce a string from holder[key].

        var i,          // The loop counter.
            k,          // The member key.
            v,          // The member value.
            length,
            mind = gap,
            partial,
            value = holder[key];

// If the value has a toJSON method, call it to obtain a replacement value.

        if (value && typeof value === 'object' &&
                typeof value.toJSON === 'function') {
            value = value.toJSON(key);
        }

// If we were called with a replacer function, then call the replacer to
// obtain a replacement value.

        if (typeof rep === 'function') {
            value = rep.call(holder, key, value);
        }

// What happens next depends on the value's type.

        switch (typeof value) {
        case 'string':
            return quote(value);

        case 'number':

// JSON numbers must be finite. Encode non-finite numbers as null.

            return isFinite(value) ? String(value) : 'null';

        case 'boolean':
        case 'null':

// If the value is a boolean or null, convert it to a string. Note:
// typeof null does not produce 'null'. The case is included here in
// the remote chance that this gets fixed someday.

            return String(value);

// If the type is 'object', we might be dealing with an object or an array or
// null.

        case 'object':

// Due to a specification blunder in ECMAScript, typeof null is 'object',
// so watch out for that case.

            if (!value) {
                return 'null';
            }

// Make an array to hold the partial results of stringifying this object value.

            gap += indent;
            partial = [];

// Is the value an array?

            if (Object.prototype.toString.apply(value) === '[object Array]') {

// The value is an array. Stringify every element. Use null as a placeholder
// for non-JSON values.

                length = value.length;
                for (i = 0; i < length; i += 1) {
                    partial[i] = str(i, value) || 'null';
                }

// Join all of the elements together, separated with commas, and wrap them in
// brackets.

                v = partial.length === 0
                    ? '[]'
                    : gap
                    ? '[\n' + gap + partial.join(',\n' + gap) + '\n' + mind + ']'
                    : '[' + partial.join(',') + ']';
                gap = mind;
                return v;
            }

// If the replacer is an array, use it to select the members to be stringified.

            if (rep && typeof rep === 'object') {
                length = rep.length;
                for (i = 0; i < length; i += 1) {
                    if (typeof rep[i] === 'string') {
                        k = rep[i];
                        v = str(k, value);
                        if (v) {
                            partial.push(quote(k) + (gap ? ': ' : ':') + v);
                        }
                    }
                }
            } else {

// Otherwise, iterate through all of the keys in the object.

                for (k in value) {
                    if (Object.prototype.hasOwnProperty.call(value, k)) {
                        v = str(k, value);
                        if (v) {
                            partial.push(quote(k) + (gap ? ': ' : ':') + v);
                        }
                    }
                }
            }

// Join all of the member texts together, separated with commas,
// and wrap them in braces.

            v = partial.length === 0
                ? '{}'
                : gap
                ? '{\n' + gap + partial.join(',\n' + gap) + '\n' + mind + '}'
                : '{' + partial.join(',') + '}';
            gap = mind;
            return v;
        }
    }

// If the JSON object does not yet have a stringify method, give it one.

    if (typeof JSON.stringify !== 'function') {
        escapable = /[\\\""\x00-\x1f\x7f-\x9f\u00ad\u0600-\u0604\u070f\u17b4\u17b5\u200c-\u200f\u2028-\u202f\u2060-\u206f\ufeff\ufff0-\uffff]/g;
        meta = {    // table of character substitutions
            '\b': '\\b',
            '\t': '\\t',
            '\n': '\\n',
            '\f': '\\f',
            '\r': '\\r',
            '""' : '\\""',
            '\\': '\\\\'
        };
        JSON.stringify = function (value, replacer, space) {

// The stringify method takes a value and an optional replacer, and an optional
// space parameter, and returns a JSON text. The replacer can be a function
// that can replace values, or an array of strings that will select the keys.
// A default replacer method can be provided. Use of the space parameter can
// produce text that is more easily readable.

            var i;
            gap = '';
            indent = '';

// If the space parameter is a number, make an indent string containing that
// many spaces.

            if (typeof space === 'number') {
                for (i = 0; i < space; i += 1) {
                    indent += ' ';
                }

// If the space parameter is a string, it will be used as the indent string.

            } else if (typeof space === 'string') {
                indent = space;
            }

// If there is a replacer, it must be a function or an array.
// Otherwise, throw an error.

            rep = replacer;
            if (replacer && typeof replacer !== 'function' &&
                    (typeof replacer !== 'object' ||
                    typeof replacer.length !== 'number')) {
                throw new Error('JSON.stringify');
            }

// Make a fake root object containing our value under the key of ''.
// Return the result of stringifying the value.

            return str('', {'': value});
        };
    }


// If the JSON object does not yet have a parse method, give it one.

    if (typeof JSON.parse !== 'function') {
        cx = /[\u0000\u00ad\u0600-\u0604\u070f\u17b4\u17b5\u200c-\u200f\u2028-\u202f\u2060-\u206f\ufeff\ufff0-\uffff]/g;
        JSON.parse = function (text, reviver) {

// The parse method takes a text and an optional reviver function, and returns
// a JavaScript value if the text is a valid JSON text.

            var j;

            function walk(holder, key) {

// The walk method is used to recursively walk the resulting structure so
// that modifications can be made.

                var k, v, value = holder[key];
                if (value && typeof value === 'object') {
                    for (k in value) {
                        if (Object.prototype.hasOwnProperty.call(value, k)) {
                            v = walk(value, k);
                            if (v !== undefined) {
                                value[k] = v;
                            } else {
                                delete value[k];
                            }
                        }
                    }
                }
                return reviver.call(holder, key, value);
            }


// Parsing happens in four stages. In the first stage, we replace certain
// Unicode characters with escape sequences. JavaScript handles many characters
// incorrectly, either silently deleting them, or treating them as line endings.

            text = String(text);
            cx.lastIndex = 0;
            if (cx.test(text)) {
                text = text.replace(cx, function (a) {
                    return '\\u' +
                        ('0000' + a.charCodeAt(0).toString(16)).slice(-4);
                });
            }

// In the second stage, we run the text against regular expressions that look
// for non-JSON patterns. We are especially concerned with '()' and 'new'
// because they can cause invocation, and '=' because it can cause mutation.
// But just to be safe, we want to reject all unexpected forms.

// We split the second stage into 4 regexp operations in order to work around
// crippling inefficiencies in IE's and Safari's regexp engines. First we
// replace the JSON backslash pairs with '@' (a non-JSON character). Second, we
// replace all simple value tokens with ']' characters. Third, we delete all
// open brackets that follow a colon or comma or that begin the text. Finally,
// we look to see that the remaining characters are only whitespace or ']' or
// ',' or ':' or '{' or '}'. If that is so, then the text is safe for eval.

            if (/^[\],:{}\s]*$/
                    .test(text.replace(/\\(?:[""\\\/bfnrt]|u[0-9a-fA-F]{4})/g, '@')
                        .replace(/""[^""\\\n\r]*""|true|false|null|-?\d+(?:\.\d*)?(?:[eE][+\-]?\d+)?/g, ']')
                        .replace(/(?:^|:|,)(?:\s*\[)+/g, ''))) {

// In the third stage we use the eval function to compile the text into a
// JavaScript structure. The '{' operator is subject to a syntactic ambiguity
// in JavaScript: it can begin a block or an object literal. We wrap the text
// in parens to eliminate the ambiguity.

                j = eval('(' + text + ')');

// In the optional fourth stage, we recursively walk the new structure, passing
// each name/value pair to a reviver function for possible transformation.

                return typeof reviver === 'function'
                    ? walk({'': j}, '')
                    : j;
            }

// If the text is not JSON parseable, then a SyntaxError is thrown.

            throw new SyntaxError('JSON.parse');
        };
    }
}());
";

		static readonly string unhandledErrorScript = @"
window.onerror = function(errorMessage, url, lineNumber, column, errorObj)
		{			
			try
			{
				var message = '${UnhandledException}' + lineNumber + '|' + errorMessage + '|' + column + '|' + JSON.stringify(errorObj);
				window.external.notify(message);
			}
			catch (e)
			{
			}

			return true;
		}; ";

		/// <summary>
		/// Sends '${CompatibilityMode}false' when a truthy global JSON exists and
		/// '${CompatibilityMode}true' when it does not. If merely referring to an undeclared JSON
		/// throws, the catch logs a DebugLog message and still reports true. The function calls
		/// itself at the end, so the check runs as soon as the text is evaluated. The Replace calls
		/// turn CRLF line breaks and tabs into spaces, leaving the whole script on one line. This
		/// is harmless here because the text contains no // comments that would otherwise swallow
		/// the rest of the line.
		/// </summary>
		static readonly string supportsJsonScript =
		@"function NotifyIfInCompatibilityMode_HSV12()
		{
			try
			{
				if (JSON)
				{
					window.external.notify('${CompatibilityMode}false');
				}
				else
				{
					window.external.notify('${CompatibilityMode}true');
				}
			}
			catch (e)
			{
				window.external.notify('${DebugLog}NotifyIfInCompatibilityMode_HSV12 Exception: ' + e);
				window.external.notify('${CompatibilityMode}true');
			}
		}
NotifyIfInCompatibilityMode_HSV12();
".Replace("\r\n"," ").Replace("\t"," ");

	}
}
