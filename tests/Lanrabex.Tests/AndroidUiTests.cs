/*
 * Tests the app's RecyclerView drag and swipe callback and the ScriptBox paste handling.
 * ItemsAdapter records every callback it receives in Calls and applies moves and dismissals to
 * Items. List wires one adapter into an ItemTouchCallback and ItemTouchHelper on a fresh
 * RecyclerView, and the tests drive the helper and check both the call order and the resulting
 * list. The ScriptBox tests set a selection, put text on the clipboard and invoke the Paste menu
 * item.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Support.V7.Widget.Helper;
using Android.Views;
using Android.Widget;
using Lanrabex.UI.Controls;
using Lanrabex.UI.Xaml;
using Xunit;

namespace Lanrabex.Tests
{
	public class AndroidUiTests
	{
		/// <summary>A list the app's ItemTouchCallback reorders and dismisses from, as the bound adapters do.</summary>
		sealed class ItemsAdapter : RecyclerView.Adapter, IItemTouchHelperAdapter
		{
			/// <summary>
			/// Starts as a, b, c, d in every test, since each List call builds a new adapter.
			/// </summary>
			public readonly List<string> Items = new List<string> { "a", "b", "c", "d" };
			/// <summary>
			/// Records callbacks in the order they arrive, so a test can assert the exact sequence.
			/// </summary>
			public readonly List<string> Calls = new List<string>();
			/// <summary>
			/// The selection hooks do nothing; only the adapter's callbacks are recorded.
			/// </summary>
			sealed class Holder : RecyclerView.ViewHolder, IItemTouchHelperViewHolder
			{
				public Holder(View v) : base(v) { }
				public void OnItemSelected() { } public void OnItemDrag() { } public void OnItemDragEnded() { } public void OnItemClear() { }
			}
			public override int ItemCount => Items.Count;
			public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) => new Holder(new TextView(parent.Context));
			public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) => ((TextView)holder.ItemView).Text = Items[position];
			/// <summary>
			/// Swaps two neighbouring entries, so a drag from 0 to 2 takes two steps: a,b,c,d
			/// becomes b,a,c,d after move 0&gt;1 and b,c,a,d after move 1&gt;2.
			/// </summary>
			public bool OnItemMove(int from, int to, RecyclerView.ViewHolder vh) { Calls.Add($"move {from}>{to}"); (Items[from], Items[to]) = (Items[to], Items[from]); NotifyItemMoved(from, to); return true; }
			/// <summary>
			/// Removes the row and notifies the list, so the child count drops with it.
			/// </summary>
			public void OnItemDismiss(int position) { Calls.Add($"dismiss {position}"); Items.RemoveAt(position); NotifyItemRemoved(position); }
			public void OnItemDragEnd(RecyclerView.ViewHolder vh) => Calls.Add("drag end");
			public void OnItemDrag(RecyclerView.ViewHolder vh) => Calls.Add("drag");
		}

		/// <summary>
		/// Builds a RecyclerView with the given layout manager and returns the view, adapter,
		/// callback and attached helper, so each test can drive whichever of them it needs.
		/// </summary>
		static (RecyclerView, ItemsAdapter, ItemTouchCallback, ItemTouchHelper) List(RecyclerView.LayoutManager layout)
		{
			var context = Android.App.Application.Context;
			var rv = new RecyclerView(context);
			rv.SetLayoutManager(layout);
			var adapter = new ItemsAdapter();
			rv.SetAdapter(adapter);
			var callback = new ItemTouchCallback(adapter);
			var helper = new ItemTouchHelper(callback);
			helper.AttachToRecyclerView(rv);
			return (rv, adapter, callback, helper);
		}

		[Fact]
		public void DraggingAListItemMovesItStepByStepAndEndsTheDragOnce()
		{
			var (rv, adapter, _, helper) = List(new LinearLayoutManager(Android.App.Application.Context));

			Assert.True(helper.Drag(0, 2));

			Assert.Equal(new[] { "drag", "move 0>1", "move 1>2", "drag end" }, adapter.Calls);
			Assert.Equal(new[] { "b", "c", "a", "d" }, adapter.Items);
			// The third child must be rebound to "a", which shows the notify calls reached the
			// view.
			Assert.Equal("a", ((TextView)rv.GetChildAt(2)).Text);
		}

		[Fact]
		public void SwipeDismissesOnlyWhenEnabledAndNeverInAGrid()
		{
			var (_, adapter, callback, helper) = List(new LinearLayoutManager(Android.App.Application.Context));
			// Swiping is off by default, so the first swipe is refused. After enabling it, the
			// swipe on row 1 removes "b".
			Assert.False(helper.Swipe(1, ItemTouchHelper.Right));
			callback.SetItemViewSwipeEnabled(true);
			Assert.True(helper.Swipe(1, ItemTouchHelper.Right));
			Assert.Equal(new[] { "a", "c", "d" }, adapter.Items);

			var (_, gridAdapter, gridCallback, gridHelper) = List(new GridLayoutManager(Android.App.Application.Context, 2));
			gridCallback.SetItemViewSwipeEnabled(true);
			// In a grid, swiping stays refused even when enabled, while dragging 3 to 2 still
			// works and swaps c and d.
			Assert.False(gridHelper.Swipe(1, ItemTouchHelper.Right));
			Assert.True(gridHelper.Drag(3, 2));
			Assert.Equal(new[] { "a", "b", "d", "c" }, gridAdapter.Items);
		}

		[Fact]
		public void PastingIntoTheScriptBoxReplacesTheSelectionWithoutInvisibleCharacters()
		{
			var context = Android.App.Application.Context;
			var box = new ScriptBox(context) { Text = "let x = 1;" };
			// The selection 8..9 covers the "1".
			box.SetSelection(8, 9);
			((Android.Content.ClipboardManager)context.GetSystemService(Android.Content.Context.ClipboardService)).PrimaryClip =
				Android.Content.ClipData.NewPlainText("script", "4\u200B2\u00A0");

			Assert.True(box.OnTextContextMenuItem(Android.Resource.Id.Paste));

			// The pasted 4, zero-width space, 2, no-break space loses only the zero-width space.
			// "42" plus the no-break space replaces "1", and the caret lands at 8 + 3 = 11.
			Assert.Equal("let x = 42\u00A0;", box.Text);
			Assert.Equal(11, box.SelectionStart);
		}

		[Fact]
		public void PastingOverASelectionMadeRightToLeftReplacesIt()
		{
			var context = Android.App.Application.Context;
			var box = new ScriptBox(context) { Text = "let x = 1;" };
			// The selection is made right to left (start 9, end 8), and the paste must still
			// replace the "1".
			box.SetSelection(9, 8);
			((Android.Content.ClipboardManager)context.GetSystemService(Android.Content.Context.ClipboardService)).PrimaryClip =
				Android.Content.ClipData.NewPlainText("script", "42");

			Assert.True(box.OnTextContextMenuItem(Android.Resource.Id.Paste));

			Assert.Equal("let x = 42;", box.Text);
		}
	}
}
