/*
 * Button that shows an icon glyph and drives an ICommand. A click executes the command with
 * CommandParameter, and the command's CanExecute result sets Enabled. When the command also
 * implements IUICommand or IStyleableCommand, its icon character, font and color are copied onto
 * the button and refreshed on each PropertyChanged. Setting Command removes the handlers from the
 * old command before attaching to the new one, and disposal removes them as well.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

using Calcium;
using Calcium.ComponentModel;
using Calcium.UI.Elements;
using Calcium.UIModel.Input;
using Lanrabex.Browser;
using Lanrabex.UI.Xaml;

namespace Lanrabex.UI.Controls
{
	public class IconButton:Button, IAttachObject<ICommand>
	{
		/// <summary>
		/// Resolved when the type is first used, so GlobalResources must already be registered with
		/// Dependency. This is the font used when a command gives a blank font name.
		/// </summary>
		private static readonly Typeface defaultTypeface = Dependency.Resolve<GlobalResources>().Fonts.MaterialIcons;
		private static FontPathToTypefaceConverter fontPathToTypefaceConverter = new FontPathToTypefaceConverter();
		
		private string foregroundColorHex;
		private string iconText;
		private IUICommand uiCommand;
		private IStyleableCommand styleableCommand;
		private ICommand command;
		private object commandParameter;
		
		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();
			InitializeView();
		}
		
		/// <summary>
		/// Runs only after XML inflation. Instances made with the code constructors get neither the
		/// default typeface nor the click handler.
		/// </summary>
		private void InitializeView()
		{
			Typeface = defaultTypeface;
			Click += HandleClick;
		}
		
		private void HandleClick(object sender, System.EventArgs e)
		{
			// There is no CanExecute check here. The button relies on Enabled, which
			// HandleCommandCanExecuteChanged keeps in step.
			command?.Execute(commandParameter);
		}

		public string ForegroundColorHex 
		{
			get 
			{ 
				return foregroundColorHex; 
			} 
			set 
			{
				// An explicit foreground color also stops the command's IconColor from being
				// applied, because HandleCommandPropertyChanged only applies it while this is
				// empty.
				if (foregroundColorHex != value) 
				{
					foregroundColorHex = value;

					if (foregroundColorHex != null)
					{
						var color = StringToColorConverter.ConvertStringHexToColor(foregroundColorHex);
						this.SetTextColor(color);
					}

					OnPropertyChanged();
				}
			} 
		}

		public string IconText 
		{
			get 
			{ 
				return iconText; 
			} 
			set 
			{
				if (iconText != value) 
				{
					iconText = value;
					// Text is shared with the command's IconCharacter, so whichever was set last
					// is shown.
					Text = value;

					OnPropertyChanged();
				}
			} 
		}

		public ICommand Command 
		{
			get 
			{
				return command;
			} 
			set 
			{
				if (command != value) 
				{
					// Detach runs on the old reference before the field changes, so the handlers
					// are removed from the right object.
					DetachCommand(command);
					command = value;
					AttachCommand(value);
					OnPropertyChanged();
				}
			} 
		}

		private void AttachCommand(ICommand newCommand)
		{
			if (newCommand == null)
				return;

			// Removing before adding keeps a command that is attached twice from calling the
			// handler twice for one event.
			newCommand.CanExecuteChanged -= HandleCommandCanExecuteChanged;
			newCommand.CanExecuteChanged += HandleCommandCanExecuteChanged;

			var propertyCommand = newCommand as INotifyPropertyChanged;
			if (propertyCommand != null)
			{
				propertyCommand.PropertyChanged -= HandleCommandPropertyChanged;
				propertyCommand.PropertyChanged += HandleCommandPropertyChanged;
			}
			styleableCommand = newCommand as IStyleableCommand;
			uiCommand = newCommand as IUICommand;

			// A null property name stands for every property. These two calls therefore apply the
			// new command's icon, font, color and enabled state at once.
			HandleCommandPropertyChanged(this, new PropertyChangedEventArgs(null));
			HandleCommandCanExecuteChanged(this, System.EventArgs.Empty);
		}
		
		private void HandleCommandPropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			var propertyName = e.PropertyName;
			bool useAll = string.IsNullOrEmpty(propertyName);

			if (useAll || propertyName == nameof(IStyleableCommand.IconColor))
			{
				// A command that isn't IStyleableCommand has no icon colour, so the colour is left
				// as it is and the text and font updates still run.
				if (styleableCommand != null && string.IsNullOrEmpty(foregroundColorHex))
				{
					if (!string.IsNullOrEmpty(styleableCommand.IconColor))
					{
						var color = StringToColorConverter.ConvertStringHexToColor(styleableCommand.IconColor);
						this.SetTextColor(color);
					}
				}
			}

			if (useAll || propertyName == nameof(IUICommand.IconCharacter))
			{
				if (uiCommand != null)
				{
					Text = uiCommand.IconCharacter;
				}
			}

			if (useAll || propertyName == nameof(IUICommand.IconFont))
			{
				if (uiCommand != null)
				{
					var fontAssetFileName = uiCommand.IconFont;

					// Four names select built-in typefaces and a blank name selects the default
					// icon font. Any other value is passed to the font path converter. For
					// example, IconFont "Monospace" gives Typeface.Monospace with Normal style.
					if (fontAssetFileName == "SansSerif")
					{
						SetTypeface(Typeface.SansSerif, TypefaceStyle.Bold); // "sans-serif-medium"
						return;
					}
					else if (fontAssetFileName == "Monospace")
					{
						SetTypeface(Typeface.Monospace, TypefaceStyle.Normal);
						return;
					}
					else if (fontAssetFileName == "Default")
					{
						SetTypeface(Typeface.Default, TypefaceStyle.Normal);
						return;
					}
					else if (fontAssetFileName == "Serif")
					{
						SetTypeface(Typeface.Serif, TypefaceStyle.Normal);
						return;
					}
					else if (string.IsNullOrWhiteSpace(fontAssetFileName))
					{
						SetTypeface(defaultTypeface, TypefaceStyle.Normal);
						return;
					}

					var typeface = (Typeface)fontPathToTypefaceConverter.Convert(uiCommand.IconFont);
					SetTypeface(typeface, TypefaceStyle.Normal);
				}
			}
		}

		private void DetachCommand(ICommand oldCommand)
		{
			// Cleared before the null check, so the cached casts are dropped even when there was
			// no old command to unhook.
			styleableCommand = null;
			uiCommand = null;

			if (oldCommand == null)
				return;
			
			oldCommand.CanExecuteChanged -= HandleCommandCanExecuteChanged;

			var propertyCommand = oldCommand as INotifyPropertyChanged;
			if (propertyCommand != null)
			{
				propertyCommand.PropertyChanged -= HandleCommandPropertyChanged;
			}
		}

		private void HandleCommandCanExecuteChanged(object sender, System.EventArgs eventArgs)
		{
			// With no command the button stays clickable, and a click then executes nothing.
			if (command == null)
				Enabled = true;
			else
				Enabled = command.CanExecute(commandParameter);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A detach failure is logged, and a failure to log is swallowed as well, so
				// disposal still reaches base.Dispose.
				try
				{
					DetachCommand(command);
				}
				catch (System.Exception e)
				{
					try
					{
						Dependency.Resolve<Calcium.Logging.ILog>().Debug("Unable to detach command.", e);
					}
					catch (System.Exception)
					{ }
				}
			}

			base.Dispose(disposing);
		}

		public object CommandParameter 
		{
			get 
			{
				return commandParameter;
			} 
			set 
			{ 
				// This is a reference comparison, so a new boxed copy of an equal value counts as
				// a change. Changing the parameter does not re-query CanExecute; Enabled updates
				// at the next CanExecuteChanged.
				if (commandParameter != value) 
				{
					commandParameter = value;
					OnPropertyChanged();
				}
			} 
		}
		
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public IconButton(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public IconButton(Context context) : base(context)
		{
		}

		public IconButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public IconButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
		}

		public IconButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
		}


		#region IAttachObject<ICommand>

		/// <summary>
		/// Unused and hidden, because Android does not support inheritable Explicit Interface Implementation of an interface that's inherited from a parent class.
		/// </summary>
		ICommand IAttachObject<ICommand>.DetachObject()
		{
			// Clearing goes through the Command setter, so the old command's handlers are removed
			// before it is returned.
			ICommand oldCommand = command;
			Command = null;
			return oldCommand;
		}

		/// <summary>
		/// Unused and hidden, because Android does not support inheritable Explicit Interface Implementation of an interface that's inherited from a parent class.
		/// </summary>
		ICommand IAttachObject<ICommand>.GetObject()
		{
			return command;
		}

		/// <summary>
		/// Unused and hidden, because Android does not support inheritable Explicit Interface Implementation of an interface that's inherited from a parent class.
		/// </summary>
		void IAttachObject<ICommand>.AttachObject(ICommand item)
		{
			Command = item;
		}

		#endregion
	}
}
