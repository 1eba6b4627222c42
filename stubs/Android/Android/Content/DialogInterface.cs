// Stand-in for android.content.DialogInterface and its listener interfaces.
namespace Android.Content
{
	public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }

	public interface IDialogInterface : Android.Runtime.IJavaObject
	{
		void Cancel();
		void Dismiss();
	}

	public interface IDialogInterfaceOnClickListener : Android.Runtime.IJavaObject
	{
		void OnClick(IDialogInterface dialog, int which);
	}

	public interface IDialogInterfaceOnMultiChoiceClickListener : Android.Runtime.IJavaObject
	{
		void OnClick(IDialogInterface dialog, int which, bool isChecked);
	}

	public interface IDialogInterfaceOnCancelListener : Android.Runtime.IJavaObject
	{
		void OnCancel(IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnDismissListener : Android.Runtime.IJavaObject
	{
		void OnDismiss(IDialogInterface dialog);
	}

	public interface IDialogInterfaceOnShowListener : Android.Runtime.IJavaObject
	{
		void OnShow(IDialogInterface dialog);
	}

	public class DialogClickEventArgs : System.EventArgs
	{
		public DialogClickEventArgs(int which) { Which = which; }
		public int Which { get; }
	}
}
