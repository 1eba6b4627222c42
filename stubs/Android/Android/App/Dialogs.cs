// Stand-in for android.app Dialog, AlertDialog (+Builder), Fragment, DialogFragment and FragmentManager.
// Shown dialogs are listed in Dialog.Showing and their windows added to the window manager (the host's top window, back cancels);
// an AlertDialog's title, message, view and buttons are real views in its window.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	/// <summary>
	/// Dialogs run synchronously here. Show creates the dialog once, starts it, lists it in Showing
	/// and adds its decor view to the window manager, with OnBackPressed as the back action;
	/// Dismiss undoes this and calls the listeners. AlertDialog.Builder records each setter as a
	/// step that Create applies in order. Fragment transactions run their operations at Commit,
	/// which drives each fragment through its whole lifecycle at once.
	/// </summary>
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		/// <summary>Dialogs now on screen, oldest first (for the host and tests).</summary>
		public static readonly List<Dialog> Showing = new List<Dialog>();
		bool created;
		IDialogInterfaceOnDismissListener dismissListener;
		IDialogInterfaceOnCancelListener cancelListener;

		public Dialog(Context context) : this(context, 0) { }
		/// <summary>
		/// The theme id is ignored.
		/// </summary>
		public Dialog(Context context, int themeResId) { Context = context; Window = new Window(context); }
		protected Dialog(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Context Context { get; }
		public Window Window { get; }
		public bool IsShowing { get; private set; }
		public bool Cancelable { get; private set; } = true;
		public Activity OwnerActivity { get; set; }
		public string Title { get; private set; }
		public View CurrentFocus => Window.CurrentFocus;
		public LayoutInflater LayoutInflater => LayoutInflater.From(Context);

		public event EventHandler ShowEvent;
		public event EventHandler DismissEvent;
		public event EventHandler CancelEvent;

		protected virtual void OnCreate(Bundle savedInstanceState) { }
		protected virtual void OnStart() { }
		protected virtual void OnStop() { }

		public virtual void Show()
		{
			if (IsShowing) return;
			if (!created) { created = true; OnCreate(null); }
			OnStart();
			IsShowing = true;
			lock (Showing) Showing.Add(this);
			WindowManagerStandIn.Instance.AddWindow(Window.DecorView, Window.Attributes, Context, OnBackPressed);
			ShowEvent?.Invoke(this, EventArgs.Empty);
		}

		public virtual void Dismiss()
		{
			if (!IsShowing) return;
			IsShowing = false;
			lock (Showing) Showing.Remove(this);
			WindowManagerStandIn.Instance.RemoveView(Window.DecorView);
			OnStop();
			DismissEvent?.Invoke(this, EventArgs.Empty);
			// The dismiss listener is called at once here, whereas Android delivers it by a posted
			// message.
			dismissListener?.OnDismiss(this);
		}

		public virtual void Cancel()
		{
			CancelEvent?.Invoke(this, EventArgs.Empty);
			cancelListener?.OnCancel(this);
			Dismiss();
		}

		public void Hide() { IsShowing = false; lock (Showing) Showing.Remove(this); WindowManagerStandIn.Instance.RemoveView(Window.DecorView); }
		public virtual void OnBackPressed() { if (Cancelable) Cancel(); }
		public void SetCancelable(bool flag) => Cancelable = flag;
		public void SetCanceledOnTouchOutside(bool cancel) { }
		public void SetTitle(int titleId) => SetTitle(Context.GetString(titleId));
		public virtual void SetTitle(string title) => Title = title;
		public void SetTitle(Java.Lang.ICharSequence title) => SetTitle(title?.ToString());
		public void SetContentView(int layoutResID) => Window.SetContentView(layoutResID);
		public void SetContentView(View view) => Window.SetContentView(view);
		public void SetContentView(View view, ViewGroup.LayoutParams p) => Window.SetContentView(view, p);
		public View FindViewById(int id) => Window.FindViewById(id);
		public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);
		public bool RequestWindowFeature(int featureId) => Window.RequestFeature((WindowFeatures)featureId);
		public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => dismissListener = listener;
		public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => cancelListener = listener;
	}

	public class AlertDialog : Dialog
	{
		readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();
		readonly LinearLayout panel;
		readonly TextView titleView, messageView;

		protected AlertDialog(Context context) : this(context, 0) { }
		protected AlertDialog(Context context, int themeResId) : base(context, themeResId)
		{
			panel = new LinearLayout(context) { Orientation = Orientation.Vertical };
			titleView = new TextView(context) { Id = Android.Resource.Id.Title, Visibility = ViewStates.Gone };
			messageView = new TextView(context) { Id = Android.Resource.Id.Message, Visibility = ViewStates.Gone };
			panel.AddView(titleView);
			panel.AddView(messageView);
			Window.SetContentView(panel);
		}

		public string Message => messageView.Text;
		public override void SetTitle(string title) { base.SetTitle(title); titleView.Text = title; titleView.Visibility = title == null ? ViewStates.Gone : ViewStates.Visible; }
		public void SetMessage(string message) { messageView.Text = message; messageView.Visibility = message == null ? ViewStates.Gone : ViewStates.Visible; }
		/// <summary>
		/// Each call adds another view just below the message, so a later view sits above an
		/// earlier one, whereas Android's SetView replaces the view.
		/// </summary>
		public void SetView(View view) => panel.AddView(view, panel.IndexOfChild(messageView) + 1);
		internal void SetCustomTitle(View view) { panel.AddView(view, 0); titleView.Visibility = ViewStates.Gone; }

		public Button GetButton(int whichButton) => buttons.TryGetValue(whichButton, out var b) ? b : null;

		public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler)
		{
			var b = new Button(Context) { Text = text };
			b.Click += (s, e) => { handler?.Invoke(this, new DialogClickEventArgs(whichButton)); Dismiss(); };
			buttons[whichButton] = b;
			panel.AddView(b);
		}

		void SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
		{
			var list = new LinearLayout(Context) { Orientation = Orientation.Vertical };
			for (int i = 0; i < items.Length; i++)
			{
				int which = i;
				var item = new TextView(Context) { Text = items[i], Clickable = true };
				item.Click += (s, e) => { handler?.Invoke(this, new DialogClickEventArgs(which)); Dismiss(); };
				list.AddView(item);
			}
			SetView(list);
		}

		public class Builder : Java.Lang.Object
		{
			readonly List<Action<AlertDialog>> steps = new List<Action<AlertDialog>>();
			bool cancelable = true;

			public Builder(Context context) : this(context, 0) { }
			public Builder(Context context, int themeResId) { Context = context; Theme = themeResId; }
			public Context Context { get; }
			int Theme { get; }

			Builder Step(Action<AlertDialog> step) { steps.Add(step); return this; }
			string Text(int id) => Context.GetString(id);

			public Builder SetTitle(string title) => Step(d => d.SetTitle(title));
			public Builder SetTitle(int titleId) => SetTitle(Text(titleId));
			public Builder SetTitle(Java.Lang.ICharSequence title) => SetTitle(title?.ToString());
			public Builder SetMessage(string message) => Step(d => d.SetMessage(message));
			public Builder SetMessage(int messageId) => SetMessage(Text(messageId));
			public Builder SetMessage(Java.Lang.ICharSequence message) => SetMessage(message?.ToString());
			public Builder SetView(View view) => Step(d => d.SetView(view));
			public Builder SetView(int layoutResId) => Step(d => d.SetView(LayoutInflater.From(Context).Inflate(layoutResId, null)));
			public Builder SetCustomTitle(View customTitleView) => Step(d => d.SetCustomTitle(customTitleView));
			/// <summary>
			/// Icons are ignored.
			/// </summary>
			public Builder SetIcon(int iconId) => this;
			public Builder SetIcon(Android.Graphics.Drawables.Drawable icon) => this;
			public Builder SetCancelable(bool value) { cancelable = value; return this; }
			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Positive, text, handler));
			public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(Text(textId), handler);
			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Negative, text, handler));
			public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(Text(textId), handler);
			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetButton((int)DialogButtonType.Neutral, text, handler));
			public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton(Text(textId), handler);
			public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) => Step(d => d.SetItems(items, handler));
			public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => Step(d => d.SetOnDismissListener(listener));
			public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => Step(d => d.SetOnCancelListener(listener));

			public AlertDialog Create()
			{
				var d = new AlertDialog(Context, Theme);
				d.SetCancelable(cancelable);
				foreach (var step in steps) step(d);
				return d;
			}

			public AlertDialog Show() { var d = Create(); d.Show(); return d; }
		}
	}

	public class Fragment : Java.Lang.Object
	{
		public Fragment() { }
		protected Fragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Activity Activity { get; internal set; }
		public Context Context => Activity;
		public FragmentManager FragmentManager { get; internal set; }
		public Bundle Arguments { get; set; }
		public string Tag { get; internal set; }
		public bool IsAdded => FragmentManager != null;
		public bool IsVisible => IsAdded && View != null;
		public bool IsRemoving { get; internal set; }
		public bool IsDetached => !IsAdded;
		public View View { get; internal set; }
		public Android.Content.Res.Resources Resources => Activity.Resources;
		public bool RetainInstance { get; set; }
		public string GetString(int resId) => Activity.GetString(resId);

		public virtual void OnAttach(Context context) { }
		public virtual void OnCreate(Bundle savedInstanceState) { }
		public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
		public virtual void OnActivityCreated(Bundle savedInstanceState) { }
		public virtual void OnStart() { }
		public virtual void OnResume() { }
		public virtual void OnPause() { }
		public virtual void OnStop() { }
		public virtual void OnDestroyView() { }
		public virtual void OnDestroy() { }
		public virtual void OnDetach() { }
		public virtual void OnSaveInstanceState(Bundle outState) { }
		public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
		public void StartActivity(Intent intent) => Activity.StartActivity(intent);
		public void StartActivityForResult(Intent intent, int requestCode) => Activity.StartActivityForResult(intent, requestCode);

		/// <summary>
		/// Runs every step from OnAttach to OnResume at once with a null saved state, whatever the
		/// activity's own state, whereas Android ties a fragment's state to its activity.
		/// </summary>
		internal virtual void Attach(FragmentManager fm, string tag, ViewGroup container)
		{
			FragmentManager = fm; Activity = fm.Activity; Tag = tag;
			OnAttach(Activity);
			OnCreate(null);
			View = OnCreateView(Activity.LayoutInflater, container, null);
			if (View != null) { container?.AddView(View); OnViewCreated(View, null); }
			OnActivityCreated(null);
			OnStart();
			OnResume();
		}

		internal virtual void Detach()
		{
			IsRemoving = true;
			OnPause();
			OnStop();
			if (View != null) { (View.Parent as ViewGroup)?.RemoveView(View); OnDestroyView(); }
			OnDestroy();
			OnDetach();
			FragmentManager = null;
		}
	}

	public enum DialogFragmentStyle { Normal = 0, NoTitle = 1, NoFrame = 2, NoInput = 3 }

	public class DialogFragment : Fragment, IDialogInterfaceOnDismissListener, IDialogInterfaceOnCancelListener
	{
		bool dismissed;

		public DialogFragment() { }
		protected DialogFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public Dialog Dialog { get; private set; }
		public bool Cancelable { get; set; } = true;
		public bool ShowsDialog { get; set; } = true;
		public int Theme { get; private set; }

		/// <summary>
		/// The style is ignored; only the theme is kept.
		/// </summary>
		public void SetStyle(DialogFragmentStyle style, int theme) => Theme = theme;
		public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity, Theme);
		public virtual void OnDismiss(IDialogInterface dialog) { if (!dismissed) Dismiss(); }
		public virtual void OnCancel(IDialogInterface dialog) { }

		public virtual void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();
		public int Show(FragmentTransaction transaction, string tag) => transaction.Add(this, tag).Commit();

		public virtual void Dismiss()
		{
			if (dismissed) return;
			dismissed = true;
			Dialog?.Dismiss();
			FragmentManager?.BeginTransaction().Remove(this).Commit();
		}

		public void DismissAllowingStateLoss() => Dismiss();

		internal override void Attach(FragmentManager fm, string tag, ViewGroup container)
		{
			FragmentManager = fm; Activity = fm.Activity; Tag = tag; dismissed = false;
			OnAttach(Activity);
			OnCreate(null);
			Dialog = OnCreateDialog(null);
			Dialog.SetCancelable(Cancelable);
			Dialog.SetOnDismissListener(this);
			Dialog.SetOnCancelListener(this);
			var view = OnCreateView(Activity.LayoutInflater, null, null);
			if (view != null) { View = view; Dialog.SetContentView(view); OnViewCreated(view, null); }
			OnActivityCreated(null);
			OnStart();
			Dialog.Show();
			OnResume();
		}
	}

	public class FragmentManager : Java.Lang.Object
	{
		readonly List<Fragment> fragments = new List<Fragment>();
		internal FragmentManager(Activity activity) { Activity = activity; }
		internal Activity Activity { get; }
		public IList<Fragment> Fragments => fragments.ToList();
		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
		public Fragment FindFragmentByTag(string tag) => fragments.LastOrDefault(f => f.Tag == tag);
		public Fragment FindFragmentById(int id) => fragments.LastOrDefault(f => f.View?.Id == id);
		/// <summary>
		/// Always true, though Commit leaves nothing pending, whereas Android returns true only
		/// when pending transactions were run.
		/// </summary>
		public bool ExecutePendingTransactions() => true;
		public bool PopBackStackImmediate() => false;

		internal void Add(Fragment f, string tag, int containerId)
		{
			fragments.Add(f);
			f.Attach(this, tag, containerId == 0 ? null : Activity.FindViewById(containerId) as ViewGroup);
		}

		internal void Remove(Fragment f)
		{
			if (fragments.Remove(f))
				f.Detach();
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<Action> ops = new List<Action>();
		internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }
		public FragmentTransaction Add(Fragment fragment, string tag) { ops.Add(() => manager.Add(fragment, tag, 0)); return this; }
		public FragmentTransaction Add(int containerViewId, Fragment fragment) { ops.Add(() => manager.Add(fragment, null, containerViewId)); return this; }
		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { ops.Add(() => manager.Add(fragment, tag, containerViewId)); return this; }
		public FragmentTransaction Replace(int containerViewId, Fragment fragment)
		{
			// Only fragments whose view's parent has the container id are removed, so a fragment
			// without a view stays.
			ops.Add(() => { foreach (var f in manager.Fragments.Where(f => (f.View?.Parent as View)?.Id == containerViewId)) manager.Remove(f); manager.Add(fragment, null, containerViewId); });
			return this;
		}
		public FragmentTransaction Remove(Fragment fragment) { ops.Add(() => manager.Remove(fragment)); return this; }
		/// <summary>
		/// No back stack is kept, so PopBackStackImmediate always gives false.
		/// </summary>
		public FragmentTransaction AddToBackStack(string name) => this;
		/// <summary>
		/// Runs the operations at once and returns 0, whereas Android runs a commit later on the
		/// main loop and returns a negative number when nothing was added to the back stack.
		/// </summary>
		public int Commit() { foreach (var op in ops) op(); ops.Clear(); return 0; }
		public int CommitAllowingStateLoss() => Commit();
		public void CommitNow() => Commit();
	}

	public partial class Activity
	{
		FragmentManager fragmentManager;
		public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager(this);
	}
}
