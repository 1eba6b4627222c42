/*
 * Routes key-up events through the messenger once bootstrapping is done. The key goes first to
 * EnterpriseExtension subscribers, then to MainViewModel, and falls back to base handling only if
 * neither marks it handled. That routing runs asynchronously, so the return value cannot wait for
 * it; it reports only whether the key is in the handlable set.
 */
using System.Collections.Generic;
using Android.Views;
using Lanrabex.Browser.Enterprise;
using Lanrabex.Browser.Enterprise.KeyModel;
using Lanrabex.Browser.Views;

namespace Lanrabex.Browser
{
    partial class MainActivity
    {
        /// <summary>
        /// After bootstrapping, these keys are reported to Android as consumed, whatever the async
        /// handlers later decide.
        /// </summary>
        private static readonly HashSet<Keycode> handlableKeycodes = new HashSet<Keycode>()
        {
            Keycode.Back,
            Keycode.Camera,
            Keycode.Headsethook,
            Keycode.Menu,

            Keycode.VolumeDown,
            Keycode.VolumeMute,
            Keycode.VolumeUp,
        };

        public override bool OnKeyUp(Keycode keycode, KeyEvent e)
        {
            if (BootstrapperCompletionSignaler.Instance.IsBootstrappingComplete)
            {
                var launcherMessage = new KeyPressMessage(keycode, KeyState.Up);

                SafeExecutor.BeginSafeInvokeAsync(async () =>
                {
                    await this.Messenger.PublishAsync(launcherMessage, false, typeof(EnterpriseExtension));

                    if (launcherMessage.Handled == false)
                    {
                        await this.Messenger.PublishAsync(launcherMessage, false, typeof(MainViewModel));
                    }

                    if (launcherMessage.Handled == false)
                    {
                        base.OnKeyUp(keycode, e);
                    }
                });

                return IsHandlableKey(keycode);
            }
            else
            {
                return base.OnKeyUp(keycode, e);
            }
        }

        private static bool IsHandlableKey(Keycode keycode)
        {
            return handlableKeycodes.Contains(keycode);
        }
    }
}
