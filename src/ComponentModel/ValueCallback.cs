/*
 * Adapts a managed delegate to the Android IValueCallback interface, so each value the Java side
 * delivers is passed to that delegate as a plain object.
 */
using System;
using Android.Webkit;
using Java.Lang;

namespace Lanrabex.ComponentModel
{
    public class ValueCallback : Java.Lang.Object, IValueCallback
    {
        private readonly Action<object> action;

        public ValueCallback(Action<object> action)
        {
            this.action=action;
        }

        public void OnReceiveValue(Java.Lang.Object value)
        {
            action((object)value);
        }
    }
}
