/*
 * Reads the accent colour attribute from the resolved Context's theme. It returns the value either
 * as the raw attribute data or as a Color.
 */
using System;
using Android.Graphics;
using Android.App;
using Android.Content;
using Android.Util;
using Calcium;

namespace Lanrabex.Browser.Theming
{
  public class AndroidThemeUtility
  {
    public static int GetAccentColorId()
    {
      var context = Dependency.Resolve<Context>();
      TypedValue typedValue = new TypedValue();
      // Passing true resolves resource references, so Data ends up holding the final value rather
      // than a reference id.
      context.Theme.ResolveAttribute( Android.Resource.Attribute.ColorAccent, typedValue, true );
      return typedValue.Data;
    }

    public static Color GetAccentColor()
    {
      int colorId = GetAccentColorId();
      // With references resolved, the attribute data holds the colour value itself.
      return new Color( colorId );
    }
  }
}
