/*
 * Keeps the bar's mode and two visibility switches in step with its animated state. Changing Mode
 * while the bar is collapsed animates straight to the new mode. Changing it while fully expanded
 * only sets a flag, and the contraction code applies the mode once the bar is back down. In any
 * other state only the minimized button's gravity and offset follow the new mode. The
 * expand-button and top-content switches feed helpers that compute view visibility from them and
 * from the current state and mode, and the transition code calls these helpers whenever it shows
 * or hides views.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium;
using Calcium.UI;
using Calcium.UI.Data;
using Calcium.UI.Services;
using Calcium.Messaging;
using Calcium.ComponentModel;
using Calcium.Logging;
using Calcium.Concurrency;
using Calcium.Services;
using Android.Views.Animations;
using Lanrabex.UI.Xaml;

namespace Lanrabex.UI.Controls
{
    public partial class ApplicationBar : Android.Widget.FrameLayout
    {
        /// <summary>
        /// Reports the portrait contraction duration whatever the orientation.
        /// </summary>
        public int MenuAnimationDurationMS { get { return ApplicationBar.PortraitContractionMs; } }
        ApplicationBarMode mode;
        /// <summary>
        /// Set when Mode changes in TopContentExpanded. The posted step in
        /// UponCollapsedToNormalState clears it and applies the mode without animation after the
        /// next contraction.
        /// </summary>
        bool modeWasChangedWhileExpanded;

        [global::System.Reflection.Obfuscation(Exclude = true, Feature = "renaming")]
        public ApplicationBarMode Mode
        {
            get { return mode; }
            set
            {
                if (mode != value)
                {
                    // ContractToNewMode runs before the field is assigned, so it works from its
                    // argument. Its end callbacks read the field, which holds the new value by the
                    // time they fire.
                    if (state == ApplicationBarState.Minimized || state == ApplicationBarState.MinimizedExpanded)
                    {
                        ContractToNewMode(value, true);
                    }
                    else if (state == ApplicationBarState.TopContentExpanded)
                    {
                        modeWasChangedWhileExpanded = true;
                    }
                    else
                    {
                        // Covers TopContentMode and any other state. Nothing animates here; only
                        // the minimized button's gravity and vertical offset follow the new mode.
                        SetEllipsisButtonState(value);
                    }
                    
                    mode = value;
                    OnPropertyChanged();
                }
            }
        }

        #region Bindable Properties

        /// <summary>
        /// Changing this re-evaluates the minimized button at once and raises no property change.
        /// </summary>
        public bool ExpandButtonVisible
        {
            get
            {
                return expandButtonVisible;
            }
            set
            {
                if (expandButtonVisible != value)
                {
                    expandButtonVisible = value;
                    RefreshMinimizeButtonState();
                }
            }
        }
        /// <summary>
        /// Recomputes menuExpandable, which is true only when the menu collection is non-null and
        /// has at least one item, then derives the minimized button's visibility. In Maximized mode
        /// the button depends on expandButtonVisible alone. Otherwise it needs menu items and
        /// either expandButtonVisible or the MinimizedExpanded state. A hidden button is Invisible
        /// rather than Gone, so it keeps its layout space.
        /// </summary>
        void RefreshMinimizeButtonState()
        {
            menuExpandable = menuItems != null && menuItems.Any();

            if (mode == ApplicationBarMode.Maximized)
            {
                minimizedToolbar.Visibility = expandButtonVisible ? ViewStates.Visible : ViewStates.Invisible;
            }
            else
            {
                minimizedToolbar.Visibility = menuExpandable ?
                    ((expandButtonVisible || state == ApplicationBarState.MinimizedExpanded) ?
                        ViewStates.Visible
                        : ViewStates.Invisible
                    )
                    : ViewStates.Invisible;
            }
        }

        public bool TopContentVisible
        {
            // Only stores the flag and notifies. Views pick it up the next time a transition calls
            // GetTopContentVisibility.
            get { return topContentVisible; }
            set
            {
                if (topContentVisible != value)
                {
                    topContentVisible = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Maps a requested visibility onto the top content layout. When TopContentVisible is false
        /// the result is Gone either way, so the layout takes no space. Otherwise true gives
        /// Visible and false gives Invisible, which hides the layout but keeps its height for the
        /// translation math. Example: TopContentVisible true with visible false gives Invisible.
        /// </summary>
        ViewStates GetTopContentVisibility(bool visible)
        {
            if (visible)
            {
                if (!topContentVisible)
                {
                    return ViewStates.Gone;
                }
                return ViewStates.Visible;
            }
            else
            {
                if (!topContentVisible)
                {
                    return ViewStates.Gone;
                }
                return ViewStates.Invisible;
            }
        }
        #endregion
    }
}
