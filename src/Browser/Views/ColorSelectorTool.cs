/*
 * Shows the color picker for a set of theme colors and hands the user's choice back as a theme
 * color. The picker gets a view model listing the raw colors with the current one selected. When
 * it closes, a one-shot handler maps the chosen color back to its theme color and passes it to the
 * caller's set action.
 */
namespace Lanrabex.Browser.Views;

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Calcium;
using Lanrabex.Browser.Controls;
using Lanrabex.Browser.Theming;

public class ColorSelectorTool
{
    public void ChooseBackgroundColor(ThemeColor currentColor, Action<ThemeColor> setAction, IEnumerable<ThemeColor> themeColors)
    {
        var colors = themeColors.Select(tc => tc.Color).ToList();
        var colorPicker = Dependency.Resolve<IColorPicker>();

        // Declared as null first so that the lambda can refer to itself when it unsubscribes.
        EventHandler<ColorPickerClosedEventArgs> closedHandler = null;

        closedHandler = (sender, e) =>
        {
            // Unsubscribing first means the handler runs once per call, even if it throws.
            colorPicker.Closed -= closedHandler;

            if (e.Result != Calcium.UIModel.DialogResult.OK)
            {
                return;
            }

            ThemeColor themeColor;
            if (ThemeColorUtility.TryGetThemeColor(e.Color, themeColors, out themeColor))
            {
                setAction(themeColor);
                return;
            }

            // A chosen color that matches none of the given theme colors throws here, inside the
            // Closed event, and the set action is skipped.
            throw new InvalidOperationException("Theme color not found for color: " + e.Color);
        };

        colorPicker.Closed += closedHandler;

        var viewModel = new ColorPickerViewModel
        {
            Colors = colors,
            SelectedColor = currentColor.Color,
            Title = AppResources.Global_FieldTitles_SelectColor
        };

        colorPicker.ViewModel = viewModel;
        colorPicker.Show();
    }
}
