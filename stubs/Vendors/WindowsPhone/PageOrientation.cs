// Stand-in for Microsoft.Phone.Controls (the Windows Phone page orientation types the view models carry).
namespace Microsoft.Phone.Controls
{
	[System.Flags]
	public enum PageOrientation
	{
		None = 0,
		Portrait = 1,
		Landscape = 2,
		PortraitUp = 5,
		PortraitDown = 9,
		LandscapeLeft = 18,
		LandscapeRight = 34
	}

	public enum SupportedPageOrientation
	{
		Portrait = 1,
		Landscape = 2,
		PortraitOrLandscape = 3
	}
}
