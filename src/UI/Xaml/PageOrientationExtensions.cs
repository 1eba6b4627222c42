/*
 * Flag tests on PageOrientation: each returns true when the value shares any bit with the
 * Landscape or the Portrait mask.
 */
using Microsoft.Phone.Controls;

namespace Lanrabex.UI.Xaml
{
  public static class PageOrientationExtensions
  {
    public static bool IsLandscape(this PageOrientation pageOrientation)
    {
      // A bitwise test, not equality, so any orientation value that includes the Landscape bit
      // counts as landscape.
      return (pageOrientation & PageOrientation.Landscape) != 0;
    }

    public static bool IsPortrait(this PageOrientation pageOrientation)
    {
      return (pageOrientation & PageOrientation.Portrait) != 0;
    }
  }
}
