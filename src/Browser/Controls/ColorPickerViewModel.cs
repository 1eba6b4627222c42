using System;
using System.Collections.Generic;
using Android.Graphics;
using Calcium.UIModel;

namespace Lanrabex.Browser.Controls
{
	/// <summary>
	/// The colours an IColorPicker offers, the one selected and its title.
	/// </summary>
	public class ColorPickerViewModel
	{
		public IList<Color> Colors { get; set; }

		public Color SelectedColor { get; set; }

		public string Title { get; set; }
	}

	/// <summary>
	/// How an IColorPicker was closed and the colour chosen.
	/// </summary>
	public class ColorPickerClosedEventArgs : EventArgs
	{
		public ColorPickerClosedEventArgs(DialogResult result, Color color)
		{
			Result = result;
			Color = color;
		}

		public DialogResult Result { get; private set; }

		public Color Color { get; private set; }
	}
}
