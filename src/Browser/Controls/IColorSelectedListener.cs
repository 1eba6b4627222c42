/*
 * Callback contract through which a picker reports the Android Color the user selected.
 */
using Android.Graphics;

namespace Lanrabex.Browser.Controls
{
    public interface IColorSelectedListener
    {
        void UponColorSelected(Color color);
    }
}
