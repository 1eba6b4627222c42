/*
 * Shows or hides a keyboard for an optional target view. ShowKeyboard can pass an int to a result
 * callback.
 */
using System;

namespace Lanrabex.Services
{
	public interface IKeyboardService
	{
		void ShowKeyboard(object targetView = null, Action<int> receiveResultAction = null);
		void HideKeyboard(object targetView = null);
		bool IsKeyboardShowing();
		bool KeyboardShowing { get; set; }
	}
}
