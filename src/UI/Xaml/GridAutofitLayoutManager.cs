/*
 * Grid layout manager that recomputes its span count on every layout pass from the free width
 * (vertical) or height (horizontal) divided by a column width, so the columns fill the space. The
 * column width comes from the constructor, with 48 dp used when it is zero or negative, and
 * SetColumnWidth can replace it. When AjustSpanEnabled is true, AdjustSpan may lower the span so
 * the last row is fuller. An IndexOutOfBoundsException from the base layout is logged instead of
 * propagated.
 */
namespace Lanrabex.UI.Xaml {

    using Android.Content;
    using Android.Support.V7.Widget;
    using Android.Util;
    using Android.Runtime;

    using System;
    using System.Diagnostics;
    using Java.Lang;
    using Lanrabex.Browser.Launcher.UI.Controls;

    public class GridAutofitLayoutManager : GridLayoutManager {

        private int columnWidth;
        private bool columnWidthChanged = true;
        public bool AjustSpanEnabled { get; set; } = true;
        public int HorizontalPaddingMinimum { get; set; }

        public GridAutofitLayoutManager(Context context, int columnWidth) : base(context, 1) {

            // Initially set spanCount to 1, will be changed automatically later.
            this.SetColumnWidth(CheckedColumnWidth(context, columnWidth));
        }

        public GridAutofitLayoutManager(Context context, int columnWidth, int orientation, bool reverseLayout) : base(context, 1, orientation, reverseLayout) {

            // Initially set spanCount to 1, will be changed automatically later.
            this.SetColumnWidth(this.CheckedColumnWidth(context, columnWidth));
        }

        protected GridAutofitLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) {
            this.SetColumnWidth(this.CheckedColumnWidth(context, 0));
        }

        /// <summary>
        /// Used when the Java side creates the wrapper; no context is passed, so the application
        /// context supplies display metrics for the default width.
        /// </summary>
        public GridAutofitLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
            this.SetColumnWidth(this.CheckedColumnWidth(Android.App.Application.Context, 0));
        }

        private int CheckedColumnWidth(Context context, int columnWidth) {

            if (columnWidth <= 0) {

                // Default minimum column width to 48dp.
                columnWidth = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 48, context.Resources.DisplayMetrics);
            }

            return columnWidth;
        }

        public void SetColumnWidth(int newColumnWidth) {
            // Zero or negative widths are ignored, so columnWidth stays positive and the divisions
            // in OnLayoutChildren never divide by zero.
            if (newColumnWidth > 0 && newColumnWidth != this.columnWidth) {
                this.columnWidth = newColumnWidth;
                this.columnWidthChanged = true;
            }
        }

        public override void OnLayoutChildren(RecyclerView.Recycler recycler, RecyclerView.State state) {

            int totalSpace;
            int spanCount;
            if (this.Orientation == Vertical) {
                totalSpace = this.Width - this.PaddingRight - this.PaddingLeft;
                // Example: width 1080, no padding, columnWidth 200, HorizontalPaddingMinimum 20
                // gives 1080 / 240 = 4 columns; Max keeps at least one when even a single column
                // doesn't fit, such as before measuring when Width is 0.
                spanCount = System.Math.Max(1, totalSpace / (this.columnWidth + (HorizontalPaddingMinimum * 2)));
                if (this.AjustSpanEnabled) {
                    spanCount = this.AdjustSpan(spanCount);
                }
            } else {
                totalSpace = this.Height - this.PaddingTop - this.PaddingBottom;
                // The horizontal case ignores HorizontalPaddingMinimum.
                spanCount = System.Math.Max(1, totalSpace / this.columnWidth);
                if (this.AjustSpanEnabled) {
                    spanCount = this.AdjustSpan(spanCount);
                }
            }

            this.SpanCount = spanCount;
            this.columnWidthChanged = false;


            try {
                // The base layout uses the SpanCount set just above.
                base.OnLayoutChildren(recycler, state);
            } catch (IndexOutOfBoundsException e) {
                Log.Warn(nameof(GridAutofitLayoutManager), "That out of bounds exception. Check that you've called NotifyDataSetChanged when setting a new adapter.", e);
                if (Debugger.IsAttached) {
                    Debugger.Break();
                }
            }

        }

        /// <summary>
        /// Lowers the column count while the items in the last row still fit. Each removed column
        /// moves one item from each full row into the last row. ChildCount is the number of child
        /// views currently attached. Example: 6 children over 5 columns leaves 1 in the last row
        /// with 1 full row; 4 columns give 2 and 3 columns give 3, which fills the row, and 2
        /// columns would need 4, so the loop stops and 3 is returned.
        /// </summary>
        private int AdjustSpan(int spanCount) {

            int result = spanCount;

            if (spanCount > 1) {

                int childCount = this.ChildCount;
                int remainder = childCount % spanCount;

                if (remainder != 0) {

                    int maximum = spanCount;
                    // This is the number of full rows, one fewer than the total row count.
                    int initial = (int)System.Math.Ceiling((double)childCount / (double)spanCount) - 1;
                    int reduced = remainder;
                    for (int cindex = 0; cindex < maximum; --maximum, ++cindex) {
                        int rvalue = reduced + initial;
                        // maximum - 1 is the column count after this reduction; stop if the
                        // enlarged last row would overflow it.
                        if (rvalue > maximum - 1) {
                            break;
                        } else {
                            reduced = rvalue;
                        }
                    }

                    result = maximum;

                }

            }

            // Guarantees at least one column whatever the input.
            if (result <= 0) {
                result = 1;
            }

            return result;

        }


    }
}
