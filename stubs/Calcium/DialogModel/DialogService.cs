// Stands in for the Calcium dialog model: messages, questions, text input and custom dialogs, shown through
// Android's alert dialogs. An open dialog waits until it is answered (a button is chosen) or closed.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Calcium.MissingTypes.System.Windows.Input;
using Calcium.Services;

namespace Calcium.DialogModel
{
	/// <summary>
	/// Dialogs shown as Android alert dialogs. Each request becomes an OpenDialog whose task
	/// completes when a button is chosen, the dialog is dismissed or its controller closes it, and
	/// the first of these wins. ShowAsync keeps the dialog in OpenDialogs while it is shown. It
	/// maps up to three buttons to the positive, negative and neutral buttons and turns more into a
	/// list. The public methods turn the returned button index, which is null when none was chosen,
	/// into their results.
	/// </summary>
	public enum DialogResult { None, OK, Ok = OK, Cancel, Yes, No }
	public enum DialogButton { OK, OKCancel, OkCancel = OKCancel, YesNo, YesNoCancel }
	public enum DialogImage { None, Error, Information, Question, Warning }
	public enum DialogStyles { Normal, FullScreen }
	public enum YesNoCancelQuestionResult { Yes, No, Cancel }
	public enum OkCancelQuestionResult { OK, Cancel }
	public enum ToastVerticalOrientation { Top, Centered, Bottom }

	public static class CustomDialogResult
	{
		/// <summary>No button is the default.</summary>
		public const int None = -1;
	}

	public class ToastParameters
	{
		public string Caption { get; set; }
		/// <summary>The text, or a view (e.g. a caption with an icon) shown as the toast.</summary>
		public object Body { get; set; }
		public int MillisecondsUntilHidden { get; set; } = 3000;
		public ToastVerticalOrientation VerticalOrientation { get; set; } = ToastVerticalOrientation.Bottom;
	}

	/// <summary>Lets the code that opened a dialog close it, with a result.</summary>
	public class DialogController
	{
		public bool Cancellable { get; set; } = true;
		public DialogStyles DialogStyles { get; set; }
		public Action UponClosedAction { get; set; }
		public bool ShouldCallClosedAction { get; set; } = true;
		public event EventHandler<DialogControllerCloseEventArgs> CloseRequested;

		public void Close(object result = null) => CloseRequested?.Invoke(this, new DialogControllerCloseEventArgs(result));
	}

	public class DialogControllerCloseEventArgs : EventArgs
	{
		public DialogControllerCloseEventArgs(object result) => Result = result;
		public object Result { get; }
	}

	public interface IQuestion<TResponse>
	{
		string Caption { get; }
		TResponse CreateResponse(string text, bool answered);
	}

	public class QuestionResponse<TResponse>
	{
		public QuestionResponse(TResponse response, IQuestion<TResponse> question)
		{
			Response = response;
			Question = question;
		}

		public TResponse Response { get; }
		public IQuestion<TResponse> Question { get; }
	}

	public class TextQuestion : IQuestion<TextResponse>
	{
		public TextQuestion() { }

		public TextQuestion(string caption, InputScopeNameValue inputScope = InputScopeNameValue.Default)
		{
			Caption = caption;
			InputScope = inputScope;
		}

		public string Caption { get; set; }
		public string DefaultResponse { get; set; }
		public InputScopeNameValue InputScope { get; set; }

		public TextResponse CreateResponse(string text, bool answered)
			=> new TextResponse(answered ? OkCancelQuestionResult.OK : OkCancelQuestionResult.Cancel, text);
	}

	public class TextResponse
	{
		public TextResponse(OkCancelQuestionResult result, string text)
		{
			OkCancelQuestionResult = result;
			Text = text;
		}

		public OkCancelQuestionResult OkCancelQuestionResult { get; }
		public string Text { get; }
		public bool HasValidAnswer => OkCancelQuestionResult == OkCancelQuestionResult.OK;
	}

	/// <summary>A dialog on screen: its caption, content and buttons, until it is answered.</summary>
	public class OpenDialog
	{
		readonly TaskCompletionSource<int?> completion = new TaskCompletionSource<int?>(TaskCreationOptions.RunContinuationsAsynchronously);

		internal OpenDialog(string caption, object content, IList<string> buttons, DialogController controller)
		{
			Caption = caption;
			Content = content;
			Buttons = buttons;
			Controller = controller;
		}

		public string Caption { get; }
		/// <summary>The message text, or the view shown.</summary>
		public object Content { get; }
		public IList<string> Buttons { get; }
		public DialogController Controller { get; }
		/// <summary>Text typed into a question dialog.</summary>
		public string Text { get; set; }
		public object ClosedResult { get; private set; }
		internal Task<int?> Task => completion.Task;

		/// <summary>Chooses a button; null dismisses the dialog.</summary>
		public void Respond(int? buttonIndex) => completion.TrySetResult(buttonIndex);

		internal void Close(object result)
		{
			ClosedResult = result;
			completion.TrySetResult(null);
		}
	}

	public class DialogStrings
	{
		public Func<string> OkayFunc { get; set; } = () => "OK";
		public Func<string> CancelFunc { get; set; } = () => "Cancel";
		public Func<string> YesFunc { get; set; } = () => "Yes";
		public Func<string> NoFunc { get; set; } = () => "No";
	}

	/// <summary>
	/// Dialogs are kept in OpenDialogs while shown; toasts are kept in Toasts. The caption
	/// functions are evaluated when a dialog is shown.
	/// </summary>
	public class DialogService : IDialogService
	{
		public ObservableCollection<OpenDialog> OpenDialogs { get; } = new ObservableCollection<OpenDialog>();
		public ObservableCollection<ToastParameters> Toasts { get; } = new ObservableCollection<ToastParameters>();
		public DialogStrings Strings { get; } = new DialogStrings();
		public Func<string> DefaultMessageCaptionFunc { get; set; }
		public Func<string> DefaultQuestionCaptionFunc { get; set; }
		public Func<string> DefaultWarningCaptionFunc { get; set; }
		public Func<string> DefaultErrorCaptionFunc { get; set; }

		/// <summary>The style of the dialogs shown (0: the activity's theme).</summary>
		protected virtual int DialogThemeResource => 0;

		/// <summary>
		/// Shows the dialog as an Android alert dialog over the current activity: the caption as its
		/// title, a text as its message or a view as its content, a text box for a text question,
		/// and a button per choice (or a list when there are more than three).
		/// </summary>
		protected virtual Task<int?> ShowAsync(OpenDialog dialog)
		{
			Context context = Dependency.TryResolve(out Activity activity) ? activity : Android.App.Application.Context;
			var builder = new AlertDialog.Builder(context, DialogThemeResource).SetTitle(dialog.Caption).SetCancelable(dialog.Controller?.Cancellable ?? true);
			EditText textBox = null;
			if (dialog.Content is string message)
				builder.SetMessage(message);
			else if (dialog.Content is View view)
				builder.SetView(view);
			else if (dialog.Content is TextQuestion question)
				builder.SetMessage(question.Caption).SetView(textBox = new EditText(context) { Text = dialog.Text ?? string.Empty });
			if (dialog.Buttons.Count > 3)
				builder.SetItems(dialog.Buttons.ToArray(), (sender, e) => dialog.Respond(e.Which));
			else
				for (int i = 0; i < dialog.Buttons.Count; i++)
				{
					int index = i;
					EventHandler<DialogClickEventArgs> handler = (sender, e) =>
					{
						if (textBox != null) dialog.Text = textBox.Text;
						dialog.Respond(index);
					};
					if (i == 0) builder.SetPositiveButton(dialog.Buttons[i], handler);
					else if (i == 1) builder.SetNegativeButton(dialog.Buttons[i], handler);
					else builder.SetNeutralButton(dialog.Buttons[i], handler);
				}
			var alert = builder.Create();
			alert.DismissEvent += (sender, e) => dialog.Respond(null);
			EventHandler<DialogControllerCloseEventArgs> closeHandler = (sender, e) => { dialog.Close(e.Result); alert.Dismiss(); };
			if (dialog.Controller != null)
				dialog.Controller.CloseRequested += closeHandler;
			OpenDialogs.Add(dialog);
			alert.Show();
			return dialog.Task.ContinueWith(t =>
			{
				OpenDialogs.Remove(dialog);
				if (dialog.Controller != null)
				{
					dialog.Controller.CloseRequested -= closeHandler;
					if (dialog.Controller.ShouldCallClosedAction)
						dialog.Controller.UponClosedAction?.Invoke();
				}
				return t.Result;
			}, TaskScheduler.Default);
		}

		Task<int?> Show(string caption, object content, DialogController controller, params Func<string>[] buttons)
			=> ShowAsync(new OpenDialog(caption, content, buttons.Select(b => b()).ToList(), controller));

		static string Caption(string caption, Func<string> defaultFunc) => caption ?? defaultFunc?.Invoke();

		public Task ShowMessageAsync(string message, string caption = null)
			=> Show(Caption(caption, DefaultMessageCaptionFunc), message, null, Strings.OkayFunc);

		public Task ShowErrorAsync(string message, string caption = null)
			=> Show(Caption(caption, DefaultErrorCaptionFunc), message, null, Strings.OkayFunc);

		public Task ShowWarningAsync(string message, string caption = null)
			=> Show(Caption(caption, DefaultWarningCaptionFunc), message, null, Strings.OkayFunc);

		public Task ShowToastAsync(string body, string caption = null)
			=> ShowToastAsync(new ToastParameters { Body = body, Caption = caption });

		/// <summary>Shows an Android toast with the caption and body.</summary>
		public virtual Task ShowToastAsync(ToastParameters parameters)
		{
			Toasts.Add(parameters);
			Context context = Dependency.TryResolve(out Activity activity) ? activity : Android.App.Application.Context;
			string text = string.Join(Environment.NewLine, new[] { parameters.Caption, parameters.Body as string }.Where(t => !string.IsNullOrEmpty(t)));
			var toast = Toast.MakeText(context, text, parameters.MillisecondsUntilHidden > 2000 ? ToastLength.Long : ToastLength.Short);
			if (parameters.Body is Android.Views.View view) toast.View = view;
			toast.Show();
			return Task.CompletedTask;
		}

		public async Task<bool> AskOkCancelQuestionAsync(string question, string caption = null)
			=> await Show(Caption(caption, DefaultQuestionCaptionFunc), question, null, Strings.OkayFunc, Strings.CancelFunc) == 0;

		public async Task<bool> AskYesNoQuestionAsync(string body, string caption = null)
			=> await Show(Caption(caption, DefaultQuestionCaptionFunc), body, null, Strings.YesFunc, Strings.NoFunc) == 0;

		public async Task<YesNoCancelQuestionResult> AskYesNoCancelQuestionAsync(string message, string caption = null)
		{
			int? index = await Show(Caption(caption, DefaultQuestionCaptionFunc), message, null, Strings.YesFunc, Strings.NoFunc, Strings.CancelFunc);
			return index == 0 ? YesNoCancelQuestionResult.Yes : index == 1 ? YesNoCancelQuestionResult.No : YesNoCancelQuestionResult.Cancel;
		}

		/// <summary>The dialog's Text starts as the question's default response (for text questions).</summary>
		public async Task<QuestionResponse<TResponse>> AskQuestionAsync<TResponse>(IQuestion<TResponse> question)
		{
			var dialog = new OpenDialog(Caption(question.Caption, DefaultQuestionCaptionFunc), question,
				new List<string> { Strings.OkayFunc(), Strings.CancelFunc() }, null) { Text = (question as TextQuestion)?.DefaultResponse };
			int? index = await ShowAsync(dialog);
			return new QuestionResponse<TResponse>(question.CreateResponse(dialog.Text, index == 0), question);
		}

		public async Task<DialogResult> ShowDialogAsync(object content, string title = null, DialogButton dialogButton = DialogButton.OK,
			DialogImage dialogImage = DialogImage.None, DialogController controller = null)
		{
			var buttons = dialogButton == DialogButton.OK ? new[] { Strings.OkayFunc }
				: dialogButton == DialogButton.OKCancel ? new[] { Strings.OkayFunc, Strings.CancelFunc }
				: dialogButton == DialogButton.YesNo ? new[] { Strings.YesFunc, Strings.NoFunc }
				: new[] { Strings.YesFunc, Strings.NoFunc, Strings.CancelFunc };
			int? index = await Show(title, content, controller, buttons);
			if (index == null) return dialogButton == DialogButton.OK ? DialogResult.None : DialogResult.Cancel;
			bool okButtons = dialogButton == DialogButton.OK || dialogButton == DialogButton.OKCancel;
			return index == 0 ? (okButtons ? DialogResult.OK : DialogResult.Yes) : index == 1 ? (okButtons ? DialogResult.Cancel : DialogResult.No) : DialogResult.Cancel;
		}

		/// <summary>Returns the index of the chosen button, or null when dismissed or closed.</summary>
		public Task<int?> ShowDialogAsync(object content, IEnumerable<object> buttons, string caption = null,
			int defaultAcceptButtonIndex = CustomDialogResult.None, DialogController controller = null)
			=> ShowAsync(new OpenDialog(caption, content, buttons.Select(b => b?.ToString()).ToList(), controller));
	}
}

namespace Calcium.Services
{
	using Calcium.DialogModel;

	public interface IDialogService
	{
		Task ShowMessageAsync(string message, string caption = null);
		Task ShowErrorAsync(string message, string caption = null);
		Task ShowWarningAsync(string message, string caption = null);
		Task ShowToastAsync(string body, string caption = null);
		Task ShowToastAsync(ToastParameters parameters);
		Task<bool> AskOkCancelQuestionAsync(string question, string caption = null);
		Task<bool> AskYesNoQuestionAsync(string body, string caption = null);
		Task<YesNoCancelQuestionResult> AskYesNoCancelQuestionAsync(string message, string caption = null);
		Task<QuestionResponse<TResponse>> AskQuestionAsync<TResponse>(IQuestion<TResponse> question);
		Task<DialogResult> ShowDialogAsync(object content, string title = null, DialogButton dialogButton = DialogButton.OK,
			DialogImage dialogImage = DialogImage.None, DialogController controller = null);
		Task<int?> ShowDialogAsync(object content, IEnumerable<object> buttons, string caption = null,
			int defaultAcceptButtonIndex = CustomDialogResult.None, DialogController controller = null);
	}
}
