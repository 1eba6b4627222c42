// Stands in for the Calcium bindable spinner: a Spinner whose rows come from its bound Adapter (e.g. ListAdapterConverter)
// and whose chosen item is bound (SelectedValue, two-way). Closed, it shows the chosen row; a tap opens it to show every
// row, and a tap on a row chooses that item and closes it.
using System.ComponentModel;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Calcium.UI.Adapters;

namespace Calcium.UI.Elements
{
	public class BindableSpinner : Spinner, INotifyPropertyChanged
	{
		object selectedValue;
		bool open;
		View touched;

		public BindableSpinner(Context context) : base(context) => Clickable = true;

		public BindableSpinner(Context context, IAttributeSet attrs) : base(context, attrs) => Clickable = true;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>The chosen item (the item itself, not its row's holder).</summary>
		public object SelectedValue
		{
			get => selectedValue;
			set
			{
				if (Equals(selectedValue, value)) return;
				selectedValue = value;
				Populate();
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SelectedValue)));
			}
		}

		object ItemAt(int position) => (RawAdapter?.GetItem(position) as DataContextHolder)?.DataContext;

		protected override void Populate()
		{
			base.Populate();
			for (int i = 0; i < Count; i++)
				if (Equals(ItemAt(i), selectedValue)) SelectedItemPosition = i;
			for (int i = 0; i < ChildCount; i++)
				GetChildAt(i).Visibility = open || i == SelectedItemPosition ? ViewStates.Visible : ViewStates.Gone;
			RequestLayout();
		}

		/// <summary>The shown rows one under another, as wide as the spinner.</summary>
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			int width = MeasureSpec.GetMode(widthMeasureSpec) == MeasureSpecMode.Unspecified ? 0 : MeasureSpec.GetSize(widthMeasureSpec), height = 0;
			for (int i = 0; i < ChildCount; i++)
			{
				var row = GetChildAt(i);
				if (row.Visibility == ViewStates.Gone) continue;
				row.Measure(MeasureSpec.MakeMeasureSpec(width, MeasureSpecMode.AtMost), MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
				height += row.MeasuredHeight;
			}
			SetMeasuredDimension(ResolveSize(width, widthMeasureSpec), ResolveSize(height, heightMeasureSpec));
		}

		protected override void OnLayout(bool changed, int l, int t, int r, int b)
		{
			int y = 0;
			for (int i = 0; i < ChildCount; i++)
			{
				var row = GetChildAt(i);
				if (row.Visibility == ViewStates.Gone) continue;
				row.Layout(0, y, r - l, y + row.MeasuredHeight);
				y += row.MeasuredHeight;
			}
		}

		public override bool PerformClick()
		{
			open = !open;
			Populate();
			return base.PerformClick();
		}

		/// <summary>A tap on a row of the open spinner chooses its item.</summary>
		public override bool PerformItemClick(View view, int position, long id)
		{
			if (!open) return PerformClick();
			open = false;
			SetSelection(position);
			SelectedValue = ItemAt(position);
			Populate();
			return base.PerformItemClick(view, position, id);
		}

		/// <summary>The spinner takes the touches on its rows (a clickable row too): it tells itself which row was under.</summary>
		public override bool OnInterceptTouchEvent(MotionEvent e) => true;

		public override bool OnTouchEvent(MotionEvent e)
		{
			if (!Enabled) return false;
			float x = e.GetX() + ScrollX, y = e.GetY() + ScrollY;
			View under = null;
			for (int i = ChildCount - 1; i >= 0 && under == null; i--) { var c = GetChildAt(i); if (c.Visibility == ViewStates.Visible && x >= c.Left && x < c.Right && y >= c.Top && y < c.Bottom) under = c; }
			if (e.Action == MotionEventActions.Down) touched = under;
			else if (e.Action == MotionEventActions.Up && touched == under) { touched = null; if (under == null || !open) PerformClick(); else PerformItemClick(under, GetPositionForView(under), 0); }
			return true;
		}
	}
}
