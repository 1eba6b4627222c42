/*
 * Declares never-instantiated subclasses of the Android ListView and AppCompatEditText widgets so
 * the Xamarin linker keeps those types and the members they touch. The Preserve attributes keep
 * every member of the subclasses, and the constructors give the linker direct uses of the base
 * constructors and of the Adapter, Background and Hint setters.
 */
using System;

namespace Lanrabex.Browser.Launcher
{
    /// <summary>
    /// Outer holder type. Its attributes apply to all its members, and the nested classes carry
    /// their own copies.
    /// </summary>
    [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    [global::Android.Runtime.Preserve(AllMembers = true)]
    class LinkerSkipTypes
    {
        [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
        [global::Android.Runtime.Preserve(AllMembers = true)]
        class LinkerSkipListView : Android.Widget.ListView
        {
            /// <summary>
            /// Assigning Adapter and Background references their setters on ListView, so the linker
            /// keeps those setters.
            /// </summary>
            public LinkerSkipListView(global::Android.Content.Context context) : base(context)
            {
                this.Adapter = null;
                this.Background = null;
            }
        }

        [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
        [global::Android.Runtime.Preserve(AllMembers = true)]
        class LinkerSkipAppCompatEditText : global::Android.Support.V7.Widget.AppCompatEditText
        {
            public LinkerSkipAppCompatEditText(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public LinkerSkipAppCompatEditText(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
            {
                // Referencing the Hint setter keeps it on the base type.
                this.Hint = string.Empty;
            }

            public LinkerSkipAppCompatEditText(global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base(context, attrs)
            {
            }

            public LinkerSkipAppCompatEditText(global::Android.Content.Context context) : base(context)
            {
            }
        }
    }
}
